/*
 * Handles dragging a spring onion onto a target tagged "CayHanhSach". Each press records the start
 * position, hides this object's child 0, and enables cayHanhSach's CircleCollider2D and its child
 * 0. Release tweens back and disables both of them again. A hit plays the clip, deactivates this
 * object, swaps cayHanhSach's sprite and sets CayHanhSach.check.
 */
using UnityEngine;
using UnityEngine.UI;
public class Hanh : MonoBehaviour
{

    bool check = false;
    private Vector3 posStart;

    void Start()
    {
     
    }

   public GameObject cayHanhSach;

    public Sprite spCayHanhSach;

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
        // Captured per press, so each return tween aims at the spot where that drag started.
        posStart = transform.position;
        check = true;
        transform.GetChild(0).gameObject.SetActive(false);
        // The target collider is enabled only during a drag, so the trigger cannot fire from a
        // stationary overlap.
        cayHanhSach.GetComponent<CircleCollider2D>().enabled = true;
        cayHanhSach.transform.GetChild(0).gameObject.SetActive(true);
  
    }

    private void OnMouseUp()
    {
        check = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        cayHanhSach.GetComponent<CircleCollider2D>().enabled = false;
        cayHanhSach.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    public AudioClip audioClip;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "CayHanhSach")
        {

            
            
                AudioManager.audioManager.PlaySingle(audioClip);
           
            // Deactivating this GameObject does not stop the current method, so the sprite swap
            // and flag below still run.
            gameObject.SetActive(false);

            cayHanhSach.GetComponent<SpriteRenderer>().sprite = spCayHanhSach;
            CayHanhSach.check = true;
        }
    }


}
