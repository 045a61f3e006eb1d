/*
 * Lets the player drag this object onto CuKhoaiTrenDia3 once its sprite is fully transparent. A
 * press disables the Animator, shows the target's hint and raises child 1's sorting order. A
 * release hides that hint at once and tweens the object home; VisibleTay only re-enables the
 * Animator. Touching the CuKhoaiTrenDia3-tagged collider hides this object, plays a sound, gives
 * the target the CuKhoaiSach sprite, turns off the target's collider and enables KhoaiTay3's hint
 * and collider.
 */
using UnityEngine;

public class CuKhoaiTrongBon3 : MonoBehaviour
{
    bool check;
    Vector3 posStart;
    public GameObject CuKhoaiTrenDia3;
    public Sprite CuKhoaiSach;
    public GameObject KhoaiTay3;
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
            CuKhoaiTrenDia3.transform.GetChild(0).gameObject.SetActive(true);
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
        CuKhoaiTrenDia3.transform.GetChild(0).gameObject.SetActive(false);

    }
    public void VisibleTay()
    {
        transform.GetComponent<Animator>().enabled = true;

    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "CuKhoaiTrenDia3")
        {
            gameObject.SetActive(false);
            AudioManager.audioManager.PlaySingle(audioClip);
            // The target's hint, sprite and collider change together, so the target cannot be hit
            // again once it has the CuKhoaiSach sprite.
            CuKhoaiTrenDia3.transform.GetChild(0).gameObject.SetActive(false);
            CuKhoaiTrenDia3.GetComponent<SpriteRenderer>().sprite = CuKhoaiSach;
            CuKhoaiTrenDia3.GetComponent<PolygonCollider2D>().enabled = false;
            KhoaiTay3.transform.GetChild(0).gameObject.SetActive(true);
            KhoaiTay3.GetComponent<PolygonCollider2D>().enabled = true;
        }
    }
}
