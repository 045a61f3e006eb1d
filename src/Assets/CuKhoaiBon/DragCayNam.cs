/*
 * Drags this object onto cayNamSach, whose collider and child 0 are on only while the drag is
 * held. A drop on an object tagged CayNamSach swaps cayNamSach's sprite, hides this object and
 * sets CayNamSach.check.
 */
using UnityEngine;

public class DragCayNam : MonoBehaviour
{
    private bool check;
    Vector3 posStart;
    public GameObject cayNamSach;
    public Sprite spCayNamSach;
    public AudioClip[] audioClip;

    private float distance = 10;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (check == true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 transfom = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = transfom;
        }
    }
    private void OnMouseDown()
    {
        check = true;
        // The start position is recorded at each press, so the release tween goes back to the last
        // pickup point.
        posStart = transform.position;
        transform.GetChild(0).gameObject.SetActive(false);
        cayNamSach.transform.GetChild(0).gameObject.SetActive(true);
        cayNamSach.GetComponent<CircleCollider2D>().enabled = true;
    }
    private void OnMouseUp()
    {
        check = false;
        // When the 0.5 s return ends, iTween calls VisibleTay by name, which shows child 0 again.
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        cayNamSach.transform.GetChild(0).gameObject.SetActive(false);
        cayNamSach.GetComponent<CircleCollider2D>().enabled = false;
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "CayNamSach")
        {
            // audioClip needs at least five entries, because Random.Range(0, 5) returns an index
            // from 0 to 4.
            AudioManager.audioManager.PlaySingle(audioClip[Random.Range(0, 5)]);
            cayNamSach.GetComponent<SpriteRenderer>().sprite = spCayNamSach;
            // Turning off the collider and the whole object ends dragging for good.
            transform.GetComponent<PolygonCollider2D>().enabled = false;
            transform.gameObject.SetActive(false);
            CayNamSach.check = true;
        }
    }


}
