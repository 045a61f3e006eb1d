/*
 * Lets the player drag this object onto the one tagged "Noi". On release elsewhere it tweens back
 * to where the drag started, and on a hit it plays a short pouring sequence in DelayTime and then
 * shows the hint pointing at the salt. check1 allows dragging until the hit; check marks an active
 * drag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pepper : MonoBehaviour
{
    Vector3 posStart;
    bool check;
    bool check1;
    public GameObject bantayChiNoi;
    public GameObject bantayChiSalt;
    public GameObject effectDuong;
    public AudioClip audioClip;

    float distance = 10;
    // Start is called before the first frame update
    void Start()
    {
        check1 =true;
    }

    // Update is called once per frame
    void Update()
    {
        //Kiem tra phu chi
        if(transform.GetChild(0).gameObject.activeSelf)
        {
            // Turns the collider on once the hint child is visible; nothing here turns it off
            // again.
            GetComponent<CircleCollider2D>().enabled=true;
        }

        //keo tha
        if(check1 == true && check ==true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
           
        }
    }

    private void OnMouseDown() {

        if(check1 == true)
        {
            check=true;
        // The start point is taken at each press, not in Start, so the return tween goes to
        // wherever the object sat when it was grabbed.
        posStart =transform.position;
            transform.GetChild(0).gameObject.SetActive(false);
            bantayChiNoi.SetActive(true);
        }
    }
    private void OnMouseUp() {
        if(check1 == true)
        {
            check=false;
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","VisibleTay"));
            bantayChiNoi.SetActive(false);
        }
    }

    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "Noi"){
            // Clearing check1 stops Update from following the mouse, so DelayTime's tweens control
            // the position.
            check1 = false;
            bantayChiNoi.SetActive(false);
            StartCoroutine(DelayTime());    
        }
    }

    IEnumerator DelayTime()
    {
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(1.75f,-1.1f), "time",0.5f,"easetype",iTween.EaseType.linear));  
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,-110), "time",0.5f,"easetype",iTween.EaseType.linear));   
        yield return new WaitForSeconds(0.2f);
        AudioManager.audioManager.PlaySingleLoop(audioClip);
        // Places the effect 0.3 right of and 0.3 below the tilted object; the field is replaced by
        // the clone, which is the one destroyed a second later.
        effectDuong = (GameObject) Instantiate(effectDuong, new Vector3( transform.position.x+0.3f, transform.position.y - 0.3f), Quaternion.identity);
        effectDuong.GetComponent<Renderer>().sortingOrder=5;
        yield return new WaitForSeconds(1f);
        Destroy(effectDuong);
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,0), "time",0.5f,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // The looping clip is stopped 1.5 seconds after it began, once the object has rotated back
        // upright.
        AudioManager.audioManager.StopSingle(audioClip);
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(-2.1f,-0.89f), "time",0.5f,"easetype",iTween.EaseType.linear));
        bantayChiSalt.SetActive(true);
    }
}
