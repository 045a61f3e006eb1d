/*
 * Lets the player drag this object with the mouse onto the object tagged "BonNuoc". On release it
 * tweens back to its start point, and on touching that target it hides itself and switches
 * CuKhoaiTrongBon4, banChai and BonNuoc into their next states. Dragging is driven by the check
 * flag, which OnMouseDown sets, OnMouseUp clears and Update reads each frame.
 */
using UnityEngine;

public class KhoaiTay4 : MonoBehaviour
{
 

    bool check;
    Vector3 posStart;
    public GameObject CuKhoaiTrongBon4;
    public Sprite spCuKhoaiBan;
    public GameObject banChai;
    public GameObject BonNuoc;
    public AudioClip audioClip;

    /// <summary>
    /// Depth passed to ScreenToWorldPoint, so the dragged object is placed 10 units in front of the
    /// main camera.
    /// </summary>
    float distance = 10;
    
    // Start is called before the first frame update
    void Start()
    {
        posStart = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(check==true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }
    private void OnMouseDown() {
        Debug.Log("Akon1");
        // Enabling the target's collider here is what lets OnTriggerEnter2D fire during the drag;
        // it is turned off again once the drop succeeds.
        BonNuoc.GetComponent<CircleCollider2D>().enabled=true;

        transform.GetChild(0).gameObject.SetActive(false);
        BonNuoc.transform.GetChild(0).gameObject.SetActive(true);

        transform.GetComponent<SpriteRenderer>().sortingOrder = 10;
        check = true;
    }
    private void OnMouseUp() {
        check = false;
        // When the tween ends, iTween calls VisibleTay by name on this object to bring back the
        // hint child.
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","VisibleTay"));
        transform.GetComponent<SpriteRenderer>().sortingOrder = 3;
        BonNuoc.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
     private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "BonNuoc"){
            
            // Hiding this object ends the drag, and the rest of the block moves the hint over to
            // banChai.
            transform.gameObject.SetActive(false);

            AudioManager.audioManager.PlaySingle(audioClip);
            
            CuKhoaiTrongBon4.GetComponent<SpriteRenderer>().sprite= spCuKhoaiBan;//doi sprite

            CuKhoaiTrongBon4.transform.GetChild(1).gameObject.SetActive(true);
            CuKhoaiTrongBon4.GetComponent<CircleCollider2D>().enabled=true;

            BonNuoc.transform.GetChild(0).gameObject.SetActive(false);

            banChai.transform.GetChild(0).gameObject.SetActive(true);
            banChai.GetComponent<PolygonCollider2D>().enabled=true;

            BonNuoc.GetComponent<CircleCollider2D>().enabled=false;
        }
    }
}
