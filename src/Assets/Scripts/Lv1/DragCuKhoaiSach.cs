/*
 * Lets the player drag this object onto a target tagged "CuKhoaiSach" and drop it there. While the
 * mouse is held, the object follows the cursor. On release it tweens back to the position recorded
 * in Start. On contact with the target it swaps the target's sprite, hides itself and sets the
 * static flag CuKhoaiSach.check. Child 0 of this object and child 0 of cuKhoaiSach are swapped on
 * as the drag starts and off as it ends.
 */
using UnityEngine;

public class DragCuKhoaiSach : MonoBehaviour
{
    public Sprite spCuKhoaiSach;
   
    void Start()
    {
        posStart = transform.position;
    }

    bool check = false;
    
    public GameObject cuKhoaiSach;
    private Vector3 posStart;

    private float distance = 10f;

    void Update()
    {
        if (check)
        {
            // The z value of 10 is the depth passed to ScreenToWorldPoint, so the object is placed
            // 10 world units in front of the main camera under the cursor.
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);

            transform.position = objectPos;
        }
        // The collider is switched on once child 0 is active, and this script never switches it
        // off, so it stays enabled after the first time.
        if (transform.GetChild(0).gameObject.activeSelf == true) {
            GetComponent<PolygonCollider2D>().enabled = true;
        }
    }

    private void OnMouseDown()
    {
        check = true;
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
      
       

    }
    public AudioClip audioClip;
    private void OnMouseUp()
    {
        check = false;
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(false);


        // After 0.5 s iTween sends "VisibleTay" to this object by name, and that call shows child
        // 0 again.
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "CuKhoaiSach")
        {
            AudioManager.audioManager.PlaySingle(audioClip);

            cuKhoaiSach.GetComponent<SpriteRenderer>().sprite = spCuKhoaiSach;
            gameObject.SetActive(false);
            CuKhoaiSach.check = true;
        }
    }
}
