/*
 * Handles dragging a sliced onion onto a plate tagged "ChiecDia1". It returns to its start
 * position on release. A hit shows the plate's child 9, blanks this object's child 1 sprite and
 * turns off its own collider. It then enables cuToi1's hint and collider, so the next item becomes
 * draggable. check1 stays true until that hit and controls whether the hint reappears after each
 * return tween.
 */
using UnityEngine;

public class HanhCat : MonoBehaviour
{
    bool check = false;

    private Vector3 posStart;

    void Start()
    {
        // check1 starts true, so the hint is restored after every failed drop until the plate is
        // reached.
        check1 = true;
        posStart = transform.position;
    }
    public GameObject chiecDia1;
    bool check1;
    public GameObject cuToi1;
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
        // The Animator is turned off on the first press, and this script never turns it back on.
        GetComponent<Animator>().enabled = false;
        check = true;
        transform.GetChild(0).gameObject.SetActive(false);
        // The plate's collider and child 0 are enabled only while the drag is held, and OnMouseUp
        // reverses both.
        chiecDia1.GetComponent<CircleCollider2D>().enabled = true;
        chiecDia1.transform.GetChild(0).gameObject.SetActive(true);
    }

    private void OnMouseUp()
    {
        check = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        chiecDia1.GetComponent<CircleCollider2D>().enabled = false;
        chiecDia1.transform.GetChild(0).gameObject.SetActive(false);


    }
    public void VisibleTay()
    {
        if (check1)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
       
    }
    public AudioClip audioClip;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ChiecDia1")
        {
            AudioManager.audioManager.PlaySingle(audioClip);

            // Clearing check1 stops VisibleTay from showing the hint when the in-flight return
            // tween completes.
            check1 = false;
            // This needs the plate to have at least ten children, because index 9 is fixed.
            chiecDia1.transform.GetChild(9).gameObject.SetActive(true);
            transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = null;
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<CircleCollider2D>().enabled = false;
            // The next ingredient cuToi1 is unlocked here by showing its hint and enabling its
            // collider.
            cuToi1.transform.GetChild(0).gameObject.SetActive(true);
            cuToi1.GetComponent<CircleCollider2D>().enabled = true;

        }
    }
}
