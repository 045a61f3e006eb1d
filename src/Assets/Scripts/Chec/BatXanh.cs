/*
 * Controls a draggable object whose stage flags are static, so other scripts can read and change
 * them. Dragging needs both check2 and check1, and check3 only picks which hint shows during the
 * drag. A drop on the Noi-tagged collider while Noi.dem is 0 clears check1 and runs MoveTo, then
 * NextStep1 and NextStep2 through iTween oncomplete, then DelayTime, which pours, tilts back,
 * moves this and three other objects aside and shows banTayGiaViDuong. A drop on KeNuocSot clears
 * check2, parks and shrinks the object, enables the buttonNext animator and spawns the effect.
 */
using System.Collections;
using UnityEngine;

public class BatXanh : MonoBehaviour
{
    Vector3 posStart;
    /// <summary>
    /// Static, so it is shared by every BatXanh; it is true only while a press is held.
    /// </summary>
    public static bool check;
    public static bool check1;
    public GameObject banTayChiDanNoi;
    public GameObject nuocSotCaChuaBX;
    public GameObject nuocSotCaChuaNoi;
    public GameObject giaViPeper;
    public GameObject giaViSalt;
    public GameObject bepGa;
    public GameObject banTayGiaViDuong;
    public static bool check2;
    public static bool check3;
    public GameObject tayChiKeNuocSOt;
    public GameObject buttonNext;
    public GameObject effect;
    public AudioClip audioClip;
    public AudioClip audioClip1;

    private float distance = 10f;

    private void Start()
    {
        // check2 starts false, so no drag is possible until other code sets it; check3 starts
        // true, which selects the banTayChiDanNoi hint.
        check1 = true;
        check2 = false;
        check3 = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (this.transform.GetChild(0).gameObject.activeSelf)
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = true;
        }

        if (check2 && check1)
        {
            if (check)
            {
                Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
                Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
                transform.position = objectPos;
            }
        }
    }
    private void OnMouseDown()
    {
        if (check2)
        {
            if (check1)
            {
                // check3 only chooses the hint: true shows banTayChiDanNoi and false shows
                // tayChiKeNuocSOt. Both branches drag in the same way.
                if (check3)
                {
                    check = true;
                    posStart = transform.position;
                    transform.GetChild(0).gameObject.SetActive(false);
                    banTayChiDanNoi.SetActive(true);
                }
                else
                {
                    check = true;
                    posStart = transform.position;
                    transform.GetChild(0).gameObject.SetActive(false);
                    tayChiKeNuocSOt.SetActive(true);
                }
            }
        }
    }
    private void OnMouseUp()
    {
        if (check2)
        {
            if (check1)
            {
                if (check3)
                {
                    check = false;
                    iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
                    banTayChiDanNoi.SetActive(false);
                }
                else
                {
                    check = false;
                    iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
                    tayChiKeNuocSOt.SetActive(false);
                }
            }
        }
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Noi")
        {
            // Only acts when Noi.dem is 0. With any other count the drop is ignored and the
            // release tweens the object back to posStart.
            if (Noi.dem == 0)
            {
                // Clearing check1 also keeps the later OnMouseUp from tweening the object back, so
                // it stays on its way to the fixed point.
                check1 = false;
                banTayChiDanNoi.SetActive(false);
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.67f, -0.72f,0), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "NextStep1"));
            }
        }
        if (col.gameObject.tag == "KeNuocSot")
        {
            // Clearing check2 ends dragging and press handling unless other code sets it again.
            // This branch does not test check1.
            check2 = false;
            AudioManager.audioManager.PlaySingle(audioClip);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.9f, 0.9f,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.5f,0.5f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            transform.GetChild(0).gameObject.SetActive(false);
            tayChiKeNuocSOt.SetActive(false);
            buttonNext.GetComponent<Animator>().enabled = true;
            // The clone is placed at the world origin with no rotation and is stored back into the
            // effect field.
            effect = Instantiate(effect, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        }
    }
    public void NextStep1()
    {
        
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,-40), "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete","NextStep2"));
        
    }
    public void NextStep2()
    {
        AudioManager.audioManager.PlaySingle(audioClip1);
        nuocSotCaChuaBX.GetComponent<Animator>().SetTrigger("NuocCaChuaVi");
        nuocSotCaChuaNoi.GetComponent<Animator>().SetTrigger("NuocSotNoi");
        // The rest of the sequence runs on timed waits instead of oncomplete, so the durations
        // below pace its steps.
        StartCoroutine(DelayTime());
    }
    IEnumerator DelayTime()
    {
        // Waits 1 s for the pour animations, rotates back over 0.5 s and waits for that rotation
        // before moving. That totals 1 + 0.5 + 0.5 = 2 s before banTayGiaViDuong is shown.
        yield return new WaitForSeconds(1f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-6.31f, -1.25f,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(giaViPeper, iTween.Hash("position", new Vector3(-2.1f, -0.89f,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(giaViSalt, iTween.Hash("position", new Vector3(-1.6f, -0.24f,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(bepGa, iTween.Hash("position", new Vector3(-0.2f, -1.2f,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        banTayGiaViDuong.SetActive(true);
    }

}
