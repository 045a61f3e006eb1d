/*
 * Handles the second potato. It behaves like the first, except that every press starts a drag with
 * no hint check, and the sorting order is 10 while dragged. A hit in the tub swaps
 * CuKhoaiTrongBon2's sprite, shows its child 1 and enables its collider, which makes the placed
 * potato clickable. It also shows the brush hint, sets the brush collider on, and turns the tub
 * collider off.
 */
using UnityEngine;

public class KhoaiTay2 : MonoBehaviour
{
    bool check = false;
    private Vector3 posStart;
    public GameObject CuKhoaiTrongBon2;
    public Sprite spCuKhoaiBan;
    public GameObject banChai;
    public GameObject BonNuoc;
    void Start()
    {
        posStart = transform.position;
    }

    float distance = 10f;

    void Update()
    {
        if (check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);

            transform.position = objectPos;
        }
    }

    private void OnMouseDown()
    {
        Debug.Log("Akon");
        // The tub collider is enabled at each press. It stays on after a miss, because OnMouseUp
        // leaves it untouched.
        BonNuoc.GetComponent<CircleCollider2D>().enabled = true;
        // Hiding the hint here means it comes back only when VisibleTay runs after the return
        // tween.
        transform.GetChild(0).gameObject.SetActive(false);

      
        BonNuoc.transform.GetChild(0).gameObject.SetActive(true);
        // Order 10 keeps the dragged potato above the other scene sprites, and release drops it
        // back to 3.
        GetComponent<SpriteRenderer>().sortingOrder = 10;
        check = true;
    }

    private void OnMouseUp()
    {
        check = false;
       
        // If the trigger fires first, the object is inactive by the time of this call.
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        GetComponent<SpriteRenderer>().sortingOrder = 3;
        BonNuoc.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    public AudioClip audioClip;

    private void OnTriggerEnter2D(Collider2D col)
    {
        

        if (col.gameObject.tag == "BonNuoc")
        {
            // The method continues after deactivation, so the sound and every state change below
            // still take effect.
            gameObject.SetActive(false);

            AudioManager.audioManager.PlaySingle(audioClip);

           
            CuKhoaiTrongBon2.GetComponent<SpriteRenderer>().sprite = spCuKhoaiBan;
            CuKhoaiTrongBon2.transform.GetChild(1).gameObject.SetActive(true);
            // This enables the placed potato for the next step.
            CuKhoaiTrongBon2.GetComponent<CircleCollider2D>().enabled = true;
            BonNuoc.transform.GetChild(0).gameObject.SetActive(false);
            banChai.transform.GetChild(0).gameObject.SetActive(true);
            // Setting the brush collider to true, rather than toggling it, leaves it enabled even
            // if an earlier step had already turned it on.
            banChai.GetComponent<PolygonCollider2D>().enabled = true;
            BonNuoc.GetComponent<CircleCollider2D>().enabled = false;
        }
    }
}
