/*
 * Lets the player drag this object onto the BatXanh-tagged object, then plays a scripted pour.
 * While check1 holds, a press makes it follow the mouse and a release tweens it back to where the
 * press began. Touching BatXanh clears check1 and starts a chain of iTween oncomplete callbacks,
 * NextStep through NextStep3, each started when the previous tween ends, which finally shows
 * dia1's hint and clears ChiecDia.cd.check.
 */
using UnityEngine;

public class BatVang : MonoBehaviour
{
    /// <summary>
    /// True only between a press and a release; Update follows the mouse while it is set.
    /// </summary>
    bool check;
    /// <summary>
    /// Cleared when the BatXanh trigger fires, which stops all later dragging, press and release
    /// handling.
    /// </summary>
    bool check1;
    Vector3 posStart;
    public GameObject nuocCachua;
    public GameObject nuocCaChuaTo;
    public GameObject dia1;
    public GameObject chiTayBatXanh;
    public AudioClip audioClip;

    private float distance = 10f;

    private void Start()
    {
        check1 = true; 
    }


    // Update is called once per frame
    void Update()
    {
        // The collider is turned on once child 0 is shown, and nothing in this class turns it off
        // again.
        if (this.transform.GetChild(0).gameObject.activeSelf)
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = true;
        }

        if (check1)
        {
            if (check)
            {
                Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
                // z = distance places the point 10 units in front of the main camera, so the
                // dragged object keeps a fixed depth.
                Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
                transform.position = objectPos;
            }
        }
    }
    private void OnMouseDown()
    {
        if (check1)
        {
            check = true;
            posStart = transform.position;
            transform.GetChild(0).gameObject.SetActive(false);
            chiTayBatXanh.SetActive(true);
        }

    }
    private void OnMouseUp()
    {
        if (check1)
        {
            check = false;
            // VisibleTay runs when this return tween ends, showing child 0 again after the press
            // hid it.
            iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
            chiTayBatXanh.SetActive(false);
        }
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "BatXanh")
        {
            chiTayBatXanh.SetActive(false);
            check1 = false;
            // Because check1 is now false, the OnMouseUp that follows does not send the object
            // back to posStart.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.2f, 0.4f,0), "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete","NextStep"));
        }


    }
    void NextStep()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,50), "time", 1f, "easetype", iTween.EaseType.linear,"oncomplete","NextStep1"));
        nuocCachua.GetComponent<Animator>().SetTrigger("NuocCaChuaVisible");
        nuocCaChuaTo.GetComponent<Animator>().SetTrigger("NuocCaChua");
    }
    void NextStep1()
    {
        AudioManager.audioManager.PlaySingle(audioClip);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep2"));
    }
    void NextStep2()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.2f, -1.9f,0), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep3"));
    }
    void NextStep3()
    {
        dia1.transform.GetChild(0).gameObject.SetActive(true);
        ChiecDia.cd.check = false;
    }
}
