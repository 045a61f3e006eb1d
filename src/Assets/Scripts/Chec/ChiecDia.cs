/*
 * Drives a dish through two modes held in instance flags. While check is true, a click with child
 * 0 shown swaps Buoc1 for Buoc2; once check is cleared (BatVang.NextStep3 does this), presses drag
 * the dish and releases tween it back. Hitting the BatXanh-tagged collider clears check2 and runs
 * NextStep then NextStep1, which hides children 5 to 12, shows thapcam and moves mayDanhTrung in.
 * StartMayDanhTrung then runs it for 5 s before showing dia2's hint. The static cd gives other
 * scripts one instance.
 */
using System.Collections;
using UnityEngine;

public class ChiecDia : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to start. A later instance destroys only its own component, not
    /// its GameObject.
    /// </summary>
    public static ChiecDia cd;
    public GameObject Buoc1;
    public GameObject Buoc2;
    /// <summary>
    /// check true means click mode and false means drag mode; check1 marks a drag in progress;
    /// check2 says dragging is still allowed.
    /// </summary>
    public bool check;
    public bool check1;
    public bool check2;
    public GameObject banTayChiBatXanh;
    Vector3 posStart;
    public GameObject thapcam;
    public GameObject mayDanhTrung;
    public GameObject nuocSotCaChua;
    public GameObject dia2;
    public AudioClip audioClip;
    public AudioClip audioClip1;

    private float distance = 10f;

    private void Start()
    {
        if (cd != null)
        {
            Destroy(this);
        }
        else
        {
            cd = this;
        }
        check = true;
        check2 = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (check2)
        {
            if (check1)
            {
                Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
                Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
                transform.position = objectPos;
            }
        }
        if (this.transform.GetChild(0).gameObject.activeSelf)
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    private void OnMouseDown()
    {
        if (check)
        {
            // A click advances the steps only once the hint child 0 is showing.
            if (this.transform.GetChild(0).gameObject.activeSelf)
            {
                Buoc1.SetActive(false);
                Buoc2.SetActive(true);
            }
        }
        else
        {
            if (check2)
            {
                check1 = true;
                posStart = transform.position;
                transform.GetChild(0).gameObject.SetActive(false);
                banTayChiBatXanh.SetActive(true);
            }
        }
    }
    private void OnMouseUp()
    {
        if (check2)
        {
            // In click mode a release does nothing, since no drag was started.
            if (!check)
            {
                check1 = false;
                banTayChiBatXanh.SetActive(false);
                iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
            }
        }
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    /// <summary>
    /// Delay and Delay1 run ManagerNvNoi.nvNoi's coroutines on this component, so the coroutines
    /// stop if this object is disabled or destroyed.
    /// </summary>
    public void Delay()
    {
        StartCoroutine(ManagerNvNoi.nvNoi.delayb2());
    }
    public void Delay1()
    {
        StartCoroutine(ManagerNvNoi.nvNoi.delayb3());
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "BatXanh")
        {
            banTayChiBatXanh.SetActive(false);
            check2 = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.2f, 0.4f,0), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep"));
        }
    }
    public void NextStep()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,30), "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep1"));
    }
    public void NextStep1()
    {
        AudioManager.audioManager.PlaySingle(audioClip);
        // Hides children 5 through 12, eight in all. GetChild throws if the dish has fewer than 13
        // children.
        for (int i = 5; i < 13; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        thapcam.SetActive(true);
        banTayChiBatXanh.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(6, -0.95f,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(mayDanhTrung, iTween.Hash("position", new Vector3(-1.65f, 1.2f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep2"));
        StartCoroutine(StartMayDanhTrung());
    }
    IEnumerator StartMayDanhTrung()
    {
        // The 0.5 s wait matches the move-in tween, so mayDanhTrung animates only after it
        // arrives. It then runs for 5 s with a looping clip, which is stopped before the object
        // moves back out.
        yield return new WaitForSeconds(0.5f);
        mayDanhTrung.transform.GetChild(0).GetComponent<Animator>().enabled = true;
        thapcam.SetActive(false);
        nuocSotCaChua.GetComponent<Animator>().SetTrigger("XoayCaChua");
        AudioManager.audioManager.PlaySingleLoop(audioClip1);
        yield return new WaitForSeconds(5f);
        AudioManager.audioManager.StopSingle(audioClip1);
        mayDanhTrung.transform.GetChild(0).GetComponent<Animator>().enabled = false;
        nuocSotCaChua.GetComponent<Animator>().SetTrigger("KhongXoay");

        iTween.MoveTo(mayDanhTrung, iTween.Hash("position", new Vector3(-5.55f, 1.652f), "time", 0.5f, "easetype", iTween.EaseType.linear));
           
        // Last step of the chain: dia2's hint is shown and Dia2.checkDia is set after mayDanhTrung
        // starts to leave.
        dia2.transform.GetChild(0).gameObject.SetActive(true);
        Dia2.checkDia = true;
    }
}
