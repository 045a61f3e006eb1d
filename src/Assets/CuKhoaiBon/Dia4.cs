/*
 * Drags this object to an object tagged MaySaySinhTo, then runs a chain of iTween steps linked by
 * oncomplete names. The chain moves it into place, tilts it to 40 degrees, hides child 1 and shows
 * caChuaTrongMaySay, tilts it back, and parks it at (3, -2). The last step turns the machine's
 * BoxCollider2D back on and sets MaySaySinhTo.trangthai to trangthai2.
 */
using UnityEngine;

public class Dia4 : MonoBehaviour
{
    private bool check;
    Vector3 posStart;
    private bool check1;
    public GameObject bantayMaySaySinhTo;
    public GameObject caChuaTrongMaySay;
    public GameObject bantayNapSinhTo;
    public GameObject maySaySinhTo;
    public AudioClip audioClip;

    private float distance = 10;
    // Start is called before the first frame update
    void Start()
    {
        check1 = true;
        posStart = transform.position;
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
        // There is no guard here. Further presses are stopped only because the trigger turns off
        // this object's CircleCollider2D, which OnMouseDown needs.
        check = true;
        transform.GetChild(0).gameObject.SetActive(false);
        bantayMaySaySinhTo.SetActive(true);
        
    }
    private void OnMouseUp()
    {
        // After the trigger check1 is false, so the release no longer tweens the object back over
        // the scripted move.
        if (check1 == true)
        {
            check = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
            bantayMaySaySinhTo.SetActive(false);
        }
    
    }
    public void VisibleTay()
    {
        if (check1 == true)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "MaySaySinhTo")
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;
            // Both colliders are turned off so the sequence cannot start twice; the machine's
            // collider comes back on in NextStep2.
            maySaySinhTo.GetComponent<BoxCollider2D>().enabled = false;
            check1 = false;
            check = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.3f, 1.2f, 0), "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep"));
            
        }
    }
    /// <summary>
    /// iTween's oncomplete calls NextStep, NextStep1 and NextStep2 by name, so each must keep its
    /// name. Each one starts the next tween.
    /// </summary>
    public  void NextStep()
    {
        AudioManager.audioManager.PlaySingle(audioClip);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 40), "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep1"));
        
    }
    public void NextStep1()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        caChuaTrongMaySay.SetActive(true);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep2"));
    }
    public void NextStep2()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(3f, -2, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
        bantayMaySaySinhTo.SetActive(false);
        bantayNapSinhTo.SetActive(true);
        maySaySinhTo.GetComponent<BoxCollider2D>().enabled = true;
        MaySaySinhTo.trangthai = "trangthai2";
    }
}
