/*
 * Works like the other drag scripts, with two differences. The return position is captured on each
 * mouse-down rather than in Start. The target cuToiSach has its CircleCollider2D enabled only
 * while the drag lasts. Touching a "CuToiSach" tag swaps the target's sprite, hides this object
 * and sets CuToiSach.check.
 */
using UnityEngine;

public class DragCuToi : MonoBehaviour
{
    bool check = false;

    private Vector3 posStart;

    public GameObject cuToiSach;

    void Start()
    {
      
      

    }
    public Sprite spCutoiSach;
   
    private float distance = 10f;

    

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
        check = true;
        // posStart is taken at every press, so the return tween goes back to wherever this
        // particular drag began.
        posStart = transform.position;
        transform.GetChild(0).gameObject.SetActive(false);
        cuToiSach.transform.GetChild(0).gameObject.SetActive(true);
        // The target's collider is live only between press and release, so the trigger below can
        // fire only during a drag.
        cuToiSach.GetComponent<CircleCollider2D>().enabled = true;
      

    }

    private void OnMouseUp()
    {
        check = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        cuToiSach.transform.GetChild(0).gameObject.SetActive(false);
        // Releasing away from the target turns its collider off again. It is then re-enabled by
        // the next press.
        cuToiSach.GetComponent<CircleCollider2D>().enabled = false;
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    public AudioClip audioClip;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "CuToiSach")
        {
            AudioManager.audioManager.PlaySingle(audioClip);

            cuToiSach.GetComponent<SpriteRenderer>().sprite = spCutoiSach;
            // The own collider is disabled before deactivation. After the hit this object takes no
            // further part.
            GetComponent<CircleCollider2D>().enabled = false;
            gameObject.SetActive(false);
            CuToiSach.check = true;
        }
    }
}
