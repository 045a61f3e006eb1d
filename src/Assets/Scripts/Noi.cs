/*
 * Drives the pot. The player drags it onto "BepGa", which starts a timed cooking sequence, and
 * once that sequence sets the static dem to 1, a second drag onto "BatXanh" starts a pouring
 * sequence. check marks an active drag and check1 allows dragging at all. Both trigger branches
 * clear check1, so the coroutines can move the object without the mouse taking it back. The
 * pouring coroutine ends by asking ManagerNvNoi.nvNoi to run KhenNuocCaChuaDep and by setting the
 * static flags of BatXanh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Noi : MonoBehaviour
{
    bool check;
    bool check1;
    Vector3 posStart;

    public GameObject bantayChiBepGa;
    public GameObject effecKhoi;
    public GameObject chiecThia;
    public GameObject nuocsotTO;
    public GameObject nuocCaChua;
    public GameObject pepeper;
    public GameObject salt;
    public GameObject bepga;
    public GameObject batXanh;

    /// <summary>
    /// Static stage counter: 0 until DelayTime finishes, then 1, the only value that lets a hit on
    /// BatXanh start DelayTime2.
    /// </summary>
    public static int dem;
    public GameObject lua;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    float distance = 10;
    // Start is called before the first frame update
    void Start()
    {
        dem = 0;
        check = false;
        check1 = true;

    }

    // Update is called once per frame
    void Update()
    {
        
        //kiem tra su kien phu chi on top 
        if(transform.GetChild(0).gameObject.activeSelf)
        {
            // The collider follows the hint child each frame, so the pot can be clicked only while
            // that hint is shown.
            GetComponent<CircleCollider2D>().enabled=true;
        }
        else{
            GetComponent<CircleCollider2D>().enabled=false;
        }

        //cho node di chuyen thea chuot
        if(check1 == true && check==true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
            // The hint child is hidden during a drag, so the branch above switches the collider
            // off; turning it back on here in the same frame is what lets the drop trigger fire.
            GetComponent<CircleCollider2D>().enabled=true;
        }
       
    }

    private void OnMouseDown() {
        if(check1 == true)
        {
            check=true;
            posStart=transform.position;
            transform.GetChild(0).gameObject.SetActive(false);
            bantayChiBepGa.SetActive(true);
            batXanh.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    private void OnMouseUp() {
        if(check1 == true)
        {
            check=false;
            // Runs only while check1 is true, so a release after a successful drop does not pull
            // the pot back.
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","VisibleTay"));
            bantayChiBepGa.SetActive(false);
            batXanh.transform.GetChild(0).gameObject.SetActive(false);
        }


    }

    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    

     private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "BepGa"){
            //Chi Bep ga va chiec noi 
            check1 = false;
            bantayChiBepGa.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
            
            //Hieu Ung Hoi Nuoc
            StartCoroutine(DelayTime());
        }
        if(col.gameObject.tag=="BatXanh"&& dem ==1)
        {
            // dem becomes 1 only at the end of the cooking sequence, so a touch on BatXanh before
            // then is ignored.
            check1 = false;
            StartCoroutine(DelayTime2());
        }
    }

    IEnumerator DelayTime2()
    {
        // Each wait matches the 0.5 s length of the tween before it, so move, tilt, pour, tilt
        // back and exit run one after another.
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(1.2f,0.5f,0), "time",0.5f,"easetype",iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,40), "time",0.5f,"easetype",iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
         
        nuocsotTO.GetComponent<Animator>().SetTrigger("NuocSotVi");
        nuocCaChua.GetComponent<Animator>().SetTrigger("NuocCaChua");
        AudioManager.audioManager.PlaySingleLoop(audioClip);
        yield return new WaitForSeconds(0.5f);

        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,0), "time",0.5f,"easetype",iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(8f,0.5f,0), "time",0.5f,"easetype",iTween.EaseType.linear));
        batXanh.transform.GetChild(0).gameObject.SetActive(false);

        StartCoroutine(ManagerNvNoi.nvNoi.KhenNuocCaChuaDep());

        // These static flags of BatXanh are set last, after the pot has started moving off to
        // (8,0.5).
        BatXanh.check2=true;
        BatXanh.check1=true;
        BatXanh.check=false;
        BatXanh.check3 = false;
    }

/*Hieu ung hoi nuoc*/
    IEnumerator DelayTime()
    {
        //Di chuyen Chiec Noi
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(-0.22f,-0.14f,0), "time",0.5f,"easetype",iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        
        //Mo Lua
        lua.SetActive(true);//mo lua
        //Bat hieu ung khoi
        effecKhoi =(GameObject) Instantiate(effecKhoi, transform.position,Quaternion.Euler(new Vector3(270,0,0)));
        // The field now holds the new clone, which is spawned at the pot with a 270-degree X
        // rotation, so the later SetActive(false) hides that clone.
        effecKhoi.GetComponent<Renderer>().sortingOrder=3;

        iTween.MoveTo(chiecThia, iTween.Hash("position", new Vector3(0.4130457f,0.22f,0), "time",0.5f,"easetype",iTween.EaseType.linear));
        
        yield return new WaitForSeconds(0.5f);

//Bat Que
        chiecThia.GetComponent<Animator>().enabled=true;
        nuocsotTO.GetComponent<Animator>().SetTrigger("NuocSotQuay");
        AudioManager.audioManager.PlaySingleLoop(audioClip1);
        // The stirring animation and the looping clip both run for these 6 seconds before they are
        // stopped.
        yield return new WaitForSeconds(6f);
//Tat Que

        AudioManager.audioManager.StopSingle(audioClip1);
        chiecThia.GetComponent<Animator>().enabled=false;
//Quay Que ve   
     
        iTween.MoveTo(chiecThia, iTween.Hash("position", new Vector3(7.43f,1.21f,0), "time",0.5f,"easetype",iTween.EaseType.linear));
 
        nuocsotTO.GetComponent<Animator>().SetTrigger("NuocSotThuong");
        effecKhoi.SetActive(false);
        lua.SetActive(false);


//Di chuoyen chiec noi 
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(2.15f,-1.38f,0), "time",0.5f,"easetype",iTween.EaseType.linear));
//Di chuyen ot va muoi
        iTween.MoveTo(pepeper, iTween.Hash("position", new Vector3(-6.85f,-0.89f,0), "time",0.5f,"easetype",iTween.EaseType.linear) );
        iTween.MoveTo(salt, iTween.Hash("position", new Vector3(-5.68f,-0.24f,0), "time",0.5f,"easetype",iTween.EaseType.linear) );
//Di chuyen bep ga
        iTween.MoveTo(bepga, iTween.Hash("position", new Vector3(-4.72f,-3.88f,0), "time",0.5f,"easetype",iTween.EaseType.linear) );

//Di chuyen Bat xanh
        iTween.MoveTo(batXanh, iTween.Hash("position", new Vector3(0,-1.2f,0), "time",1f,"easetype",iTween.EaseType.linear) );


        // After this wait the hint is shown and check1 is reopened, and dem is set to 1 so the
        // next drop onto BatXanh pours.
        yield return new WaitForSeconds(0.5f);

//Hien Phu chi tiep tuc su kien 
        transform.GetChild(0).gameObject.SetActive(true);
        batXanh.transform.GetChild(0).gameObject.SetActive(false);
        check1 = true;
        check = false;
        dem=1;
        Debug.Log("Ket Thuc Lv1");
    }
}
