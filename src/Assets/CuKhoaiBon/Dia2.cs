/*
 * Lets the player drag this dish only while the static checkDia is true, and returns it to the
 * point where it was picked up. Touching an object tagged KeKhoaiTay locks the dish and shrinks it
 * into a fixed spot, then moves batVang and noi and sets BatXanh.check2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dia2 : MonoBehaviour
{
    /// <summary>
    /// Public and static. Start sets it to false, so drags are refused until it is set to true.
    /// </summary>
    public static bool checkDia; 
    private bool check;
    private bool check1;
    Vector3 posStart;

    public GameObject tayChiKeKT;
    public GameObject batVang, noi;
    public GameObject batXanh;
    public AudioClip audioClip;
    private float distance = 10;
    // Start is called before the first frame update
    void Start()
    {
        check1 = true;
        checkDia = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (checkDia == true && check == true && check1 == true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 transfom = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = transfom;
        }
    }
    private void OnMouseDown()
    {
        if (checkDia == true && check1 == true)
        {
            check = true;
            transform.GetChild(0).gameObject.SetActive(false);
            tayChiKeKT.SetActive(true);
            // posStart is recorded at each press rather than in Start, so the return tween goes to
            // the last pickup point.
            posStart = transform.position;
        }
    }
    private void OnMouseUp()
    {
       
        if (checkDia == true && check1 == true)
        {
            check = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
            tayChiKeKT.SetActive(false);
        }
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "KeKhoaiTay")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            // Clearing check1 stops Update from following the mouse and makes OnMouseUp skip its
            // return tween, which would otherwise compete with the MoveTo below.
            check1 = false;
            tayChiKeKT.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.29f, 0.77f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(Delay());
            
        }
    }
    /// <summary>
    /// The first 0.5 s wait matches the length of the scale and move tweens. The second wait lets
    /// batVang and noi finish moving before batXanh's child 0 is shown.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(batVang, iTween.Hash("position", new Vector3(1.29f, -4, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(noi, iTween.Hash("position", new Vector3(2.15f, -1.38f, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        batXanh.transform.GetChild(0).gameObject.SetActive(true);
        BatXanh.check2 = true;

    }
   
}
