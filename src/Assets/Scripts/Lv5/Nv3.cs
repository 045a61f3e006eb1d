/*
 * Runs the third character's feeding sequence: a chicken piece, then a fruit, then a tissue. It
 * shares the same static state with KhungNghi, DiaGaLv5, DiaHoaQua and HopGiay that Nv2 uses. Its
 * tissue step ends the round rather than handing on. It reveals a random result in each
 * character's score frame, spawns an effect and starts the next-button animation. On a level
 * marked isEnd it may also swap the ad banner for the end menus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Nv3 : MonoBehaviour
{
    public GameObject khungNghiNv3;
    public GameObject tayChiHopGiay;
    public GameObject khungDiemNv1;
    public GameObject khungDiemNv2;
    public GameObject khungDiemNv3;
    public GameObject buttonNext;
    public GameObject momNv3;
    public GameObject effect;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public AudioClip audioClip3;

    /// <summary>
    /// Cleared on the first end-of-level pass, so the connection check and menu display are
    /// attempted at most once per instance.
    /// </summary>
    private bool showEndOnce = true;
 
    public bool isEnd;

    public GameObject menu1;
    public GameObject menu2;

    /// <summary>
    /// Looked up by name only when the end-of-level branch runs.
    /// </summary>
    private TestConnect Connect;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The collider is enabled only while the prompt child 0 is visible, so drops at other
        // times raise no trigger.
        if (this.transform.GetChild(0).gameObject.activeSelf == true)
        {
            GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            GetComponent<CircleCollider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Branches by tag, as in Nv2. Each branch clears the source's check2 before starting its
    /// coroutine so the item is not handled twice.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "MiengGa")
        {
            DiaGaLv5.dg5.check2 = false;
            StartCoroutine(DelayTime1());
        }
        if (col.gameObject.tag == "HoaQua")
        {
            DiaHoaQua.dhq.check2 = false;

            StartCoroutine(DelayTime());

        }
        if (col.gameObject.tag == "KhanGiay")
        {
            HopGiay.hg.check2 = false;
            StartCoroutine(DelayTime2());
        }


    }

    /// <summary>
    /// The move and the three 0.5 s rotations take 2 seconds. The score frames then appear 0.5 s
    /// apart, and the effect follows 1 s after the last frame, 4.5 seconds after the trigger.
    /// </summary>
    IEnumerator DelayTime2()
    {
        iTween.MoveTo(HopGiay.hg.khanGiay, iTween.Hash("position", new Vector3(2.23f, 0.24f), "time",
        0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(HopGiay.hg.khanGiay, iTween.Hash("rotation", new Vector3(0f, 0f, -21f), "time",
       0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(HopGiay.hg.khanGiay, iTween.Hash("rotation", new Vector3(0f, 0f, 21f), "time",
       0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(HopGiay.hg.khanGiay, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time",
       0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        Destroy(HopGiay.hg.khanGiay);

        this.transform.GetChild(0).gameObject.SetActive(false);
        // Resetting randItem here does not re-arm the chicken source, unlike Nv2, so the feeding
        // loop stops at this character.
        KhungNghi.randItem = 0;
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip2);
        khungDiemNv1.SetActive(true);
        // Random.Range(0, 3) returns 0, 1 or 2, so one of the first three children of each score
        // frame is shown at random.
        khungDiemNv1.transform.GetChild(Random.Range(0, 3)).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip2);
        khungDiemNv2.SetActive(true);
        khungDiemNv2.transform.GetChild(Random.Range(0, 3)).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip2);
        khungDiemNv3.SetActive(true);
        khungDiemNv3.transform.GetChild(Random.Range(0, 3)).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        // The field is overwritten with the spawned clone, so a later call would instantiate from
        // that clone rather than from the assigned prefab.
        effect = Instantiate(effect, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
        buttonNext.GetComponent<Animator>().enabled = true;
        AudioManager.audioManager.PlaySingle(audioClip3);
        if(isEnd == true)
        {
            Debug.Log("aaa");
            // showEndOnce is cleared before the connection test. If Connected is false the menus
            // are not shown and no retry happens on a later call.
            if(showEndOnce == true)
            {
                showEndOnce = false;
                Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
                // When Connected is true, this hides the banner through MyAdsManager, turns off
                // FullScreen's EnableBanner on the Main Camera, and shows both menus.
                if (Connect.Connected == true)
                {
                    MyAdsManager.HideBanner();
                    GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner = false;
                    menu1.SetActive(true);
                    menu2.SetActive(true);
                }
            }
        }
    }

    IEnumerator DelayTime1()
    {
        // Same eating sequence as Nv2 but aimed at this character's mouth position (2.3, 0.6).
        iTween.MoveTo(DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand], iTween.Hash("position", new Vector3(2.3f, 0.6f), "time",
   0.5f, "easetype", iTween.EaseType.linear));
        momNv3.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip1);

        iTween.RotateTo(DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand], iTween.Hash("rotation", new Vector3(0f, 0f, 270f), "time",
   1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand], iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time",
   1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);

        this.transform.GetChild(0).gameObject.SetActive(false);

        DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand].SetActive(false);
        // Raising check with check1 false makes KhungNghi pick a random fruit on its next Update.
        KhungNghi.check = true;
        KhungNghi.check1 = false;
        yield return new WaitForSeconds(0.1f);
        momNv3.GetComponent<Animator>().enabled = false;
    }

    IEnumerator DelayTime()
    {

        // randItem is 1 to 3 when the fruit prompt was drawn, so randItem - 1 indexes hoaQua 0 to
        // 2.
        iTween.MoveTo(DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1], iTween.Hash("position", new Vector3(2.3f, 0.6f), "time",
    0.5f, "easetype", iTween.EaseType.linear));
        momNv3.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip1);
        iTween.RotateTo(DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1], iTween.Hash("rotation", new Vector3(0f, 0f, 270f), "time",
   1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1], iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time",
   1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1].SetActive(false);

        this.transform.GetChild(0).gameObject.SetActive(false);
        khungNghiNv3.SetActive(false);
        // Arms the tissue step: it shows its pointer, sets HopGiay.hg.check2 and passes child 0 as
        // banTayNext.
        tayChiHopGiay.SetActive(true);
        HopGiay.hg.check2 = true;
        HopGiay.hg.banTayNext = this.transform.GetChild(0).gameObject;
        yield return new WaitForSeconds(0.1f);
        momNv3.GetComponent<Animator>().enabled = false;
    }
}
