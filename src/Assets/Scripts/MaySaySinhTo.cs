/*
 * Runs a multi-stage interaction whose branch is chosen by the static string trangthai. In
 * "trangthai1" a click opens the lid and points the player at dia4, in "trangthai2" a click closes
 * it, and in "trangthai3" the object can be dragged onto the object tagged "BatVang". A successful
 * drop chains iTween callbacks from NextStep to NextStep1 to NextStep3 that move, tilt and pour,
 * then send this object aside, bring batXanh in and ask ManagerNvNoi.nvNoi to run TronTatCa.
 * Update separately starts NoiCaChua once, when this object sits at (-1,-0.5,0).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaySaySinhTo : MonoBehaviour
{
    bool check;
    public GameObject dia4;


    /// <summary>
    /// Static, so one stage value is shared by every instance; Start resets it to "trangthai1".
    /// </summary>
    public static string trangthai;

    bool check1;
    Vector3 posStart;

    public GameObject batVang;

    public GameObject batXanh;
    /// <summary>
    /// Stays true until the drop onto BatVang succeeds; after that, clicks no longer drag and
    /// releases no longer tween back.
    /// </summary>
    bool check2;

    public GameObject nuocCaChua;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    float distance = 10;
    
    // Start is called before the first frame update
    void Start()
    {
        trangthai="trangthai1";
        check = true;

        check2 = true;
    }

    // Update is called once per frame
    void Update()
    {
        // This only ever enables the click collider; the "trangthai2" click is what turns it off.
        if(transform.GetChild(0).GetChild(0).gameObject.activeSelf)
        {
            GetComponent<BoxCollider2D>().enabled=true;
        }

        // Unity's Vector3 == compares with a small tolerance, so this matches once the object
        // rests at that point; clearing check makes NoiCaChua start only once.
        if(transform.position == new Vector3(-1,-0.5f,0)&& check)
        {
            StartCoroutine(ManagerNvNoi.nvNoi.NoiCaChua());
            check = false;
        }
        
        //keo tha bat 
        if(check2 == true && check1)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }

    }

    private void OnMouseDown() {

        //khi trang thai1
        if(trangthai == "trangthai1")
        {
            transform.GetChild(0).GetChild(0).gameObject.SetActive(false); //Chi tay 

            AudioManager.audioManager.PlaySingle(audioClip);
            GetComponent<Animator>().SetTrigger("MoNap");

            dia4.GetComponent<CircleCollider2D>().enabled=true;  //bat leng phu chi  
            dia4.transform.GetChild(0).gameObject.SetActive(true);
        }

        //khi trang thai2
        if(trangthai == "trangthai2")
        {
            transform.GetChild(0).GetChild(0).gameObject.SetActive(false); //Chi tay 

           AudioManager.audioManager.PlaySingle(audioClip);
            GetComponent<Animator>().SetTrigger("DongNap");
            StartCoroutine(delayTime());
            GetComponent<BoxCollider2D>().enabled=false;
        }

        //khi trang thai 3
        if(trangthai == "trangthai3")
        {
            if(check2)     //chan ko cho keo
            {
                check1 = true;
                transform.GetChild(2).gameObject.SetActive(false);
                posStart =transform.position;
                batVang.transform.GetChild(0).gameObject.SetActive(true);
            }
            
        }


    }

    private void OnMouseUp() {
        if(check2 == true)
        {
            if(trangthai == "trangthai3")
            {
                check1 = false;
                // Tweens back only on a release that did not hit BatVang; VisibleTay then restores
                // hint child 2.
                iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","VisibleTay"));
                batVang.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        
    }
    public void VisibleTay()
    {
        transform.GetChild(2).gameObject.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "BatVang"){
            check2 = false;
            batVang.GetComponent<CircleCollider2D>().enabled=false;
            // check2 was cleared just above, which stops Update from pulling the object back to
            // the cursor while it moves to (2.7,-1,0).
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(2.7f,-1,0), "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","NextStep"));
            
        }
    }

    IEnumerator delayTime()
    {
        yield return new WaitForSeconds(1f);
        transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
    }

    public void NextStep()
    {
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,60), "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","NextStep1"));
    }

    public void NextStep1()
    {
        transform.GetChild(4).gameObject.SetActive(true);
        AudioManager.audioManager.PlaySingle(audioClip1);
        nuocCaChua.GetComponent<Animator>().SetTrigger("NuocCaChua");
        // Stretches child 3 to (0.9,2.5) over one second, while delayTime1 hides children 3 and 4
        // after the same second and rotates this object back to 0.
        iTween.ScaleTo(transform.GetChild(3).gameObject, iTween.Hash("scale", new Vector3(0.9f,2.5f,0), "time", 1f,"easetype",iTween.EaseType.linear, "oncomplete","NextStep3"));
        StartCoroutine(delayTime1());
    }

    IEnumerator delayTime1()
    {
        yield return new WaitForSeconds(1f);
        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,0), "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","NextStep3"));
    }
    public void NextStep3()
    {
        batVang.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(7,-1,0), "time",0.2f,"easetype",iTween.EaseType.linear));

        iTween.MoveTo(batXanh, iTween.Hash("position", new Vector3(-1,-0.8f,0), "time",0.2f,"easetype",iTween.EaseType.linear));
        batVang.GetComponent<CircleCollider2D>().enabled = false;
        StartCoroutine(ManagerNvNoi.nvNoi.TronTatCa());         
    }
}
