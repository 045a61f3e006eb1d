/*
 * Lets the player drag this object onto CuKhoaiTrenDia1 once its sprite is fully transparent. A
 * press disables the Animator, shows the target's hint and raises child 1's sorting order. A
 * release tweens the object home, and VisibleTay then re-enables the Animator and hides the hint.
 * Touching the CuKhoaiTrenDia1-tagged collider plays a sound, hides this object, gives the target
 * the CuKhoaiSach sprite, turns off the target's collider and enables KhoaiTay2's hint and
 * collider.
 */
using UnityEngine;

public class CuKhoaiTrongBon1 : MonoBehaviour
{
    bool check;
    Vector3 posStart;
    public GameObject CuKhoaiTrenDia1;
    public Sprite CuKhoaiSach;
    public GameObject KhoaiTay2;
    public AudioClip audioClip;

    private float distance = 10f;

    // Use this for initialization
    void Start()
    {
        // posStart is taken once here, so every release returns the object to its position at
        // scene start.
        posStart = transform.position;
    }

    // Update is called once per frame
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
        // Alpha at or below 0 is the gate. While alpha is above 0 a press is ignored, but
        // OnMouseUp still runs and tweens the object to posStart.
        if (this.GetComponent<SpriteRenderer>().color.a <= 0)
        {
            transform.GetComponent<Animator>().enabled = false;
            CuKhoaiTrenDia1.transform.GetChild(0).gameObject.SetActive(true);
            // Child 1 goes to sorting order 10 for the drag and back to 3 on release.
            transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 10;
            check = true;
        }

    }
    private void OnMouseUp()
    {
        check = false;
        transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 3;
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));

    }
    public void VisibleTay()
    {
        transform.GetComponent<Animator>().enabled = true;
        CuKhoaiTrenDia1.transform.GetChild(0).gameObject.SetActive(false);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "CuKhoaiTrenDia1")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            // The object is deactivated as soon as it reaches the target, so no return tween or
            // VisibleTay follows.
            gameObject.SetActive(false);
            CuKhoaiTrenDia1.transform.GetChild(0).gameObject.SetActive(false);
            CuKhoaiTrenDia1.GetComponent<SpriteRenderer>().sprite = CuKhoaiSach;
            CuKhoaiTrenDia1.GetComponent<PolygonCollider2D>().enabled = false;
            KhoaiTay2.transform.GetChild(0).gameObject.SetActive(true);
            KhoaiTay2.GetComponent<PolygonCollider2D>().enabled = true;
        }
    }
}
