/*
 * Handles dragging a whole potato into the tub BonNuoc. A drag begins only while this object's
 * child 0 hint is showing. While dragged, its sorting order is raised to 4, and release returns it
 * to 3 and tweens it home. A hit hides the potato, swaps CuKhoaiTrongBon1's sprite and shows that
 * object's child 1. It then reveals the brush hint, toggles the brush collider and disables the
 * tub collider.
 */
using UnityEngine;

public class KhoaiTay1 : MonoBehaviour
{
    bool check = false;
    private Vector3 posStart;
    public GameObject BonNuoc;

    void Start()
    {
        posStart = transform.position;
        check = false;
    }

    float distance = 10f;
    public GameObject VoiNuoc;
    bool check1;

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
        // The tub collider is enabled on every press, even one that starts no drag, and OnMouseUp
        // does not disable it.
        BonNuoc.GetComponent<CircleCollider2D>().enabled = true;
        // The hint is hidden on press and comes back only when the return tween completes, so a
        // press during the tween does not start a drag.
        if (transform.GetChild(0).gameObject.activeSelf == true)
        {
            check = true;
            // Order 4 draws the held potato above its resting order of 3 set in OnMouseUp.
            GetComponent<SpriteRenderer>().sortingOrder = 4;
            transform.GetChild(0).gameObject.SetActive(false);

            Debug.Log("chien");
            BonNuoc.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    private void OnMouseUp()
    {
        // This runs on every release, so the return tween starts even when the press began no
        // drag.
        check = false;

        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        GetComponent<SpriteRenderer>().sortingOrder = 3;
         BonNuoc.transform.GetChild(0).gameObject.SetActive(false);


    }
    public GameObject CuKhoaiTrongBon1;
    public GameObject banChai;
    public Sprite spCuKhoaiBan;
    public AudioClip audioClip;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "BonNuoc")
        {
            AudioManager.audioManager.PlaySingle(audioClip);

            // Deactivating the GameObject does not stop the method, so the updates below still
            // run.
            gameObject.SetActive(false);

            BonNuoc.transform.GetChild(0).gameObject.SetActive(false);
            CuKhoaiTrongBon1.GetComponent<SpriteRenderer>().sprite = spCuKhoaiBan;
            CuKhoaiTrongBon1.transform.GetChild(1).gameObject.SetActive(true);
        
            banChai.transform.GetChild(0).gameObject.SetActive(true);
            // This is a toggle, not a set, so the brush collider is turned off if it was already
            // enabled.
            banChai.GetComponent<PolygonCollider2D>().enabled = !banChai.GetComponent<PolygonCollider2D>().enabled;
            // Closing the tub collider keeps the tub from triggering again until the next potato
            // press re-enables it.
            BonNuoc.GetComponent<CircleCollider2D>().enabled = false;



        }
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
