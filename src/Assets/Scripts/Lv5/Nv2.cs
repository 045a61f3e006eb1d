/*
 * Runs one character's feeding sequence: a chicken piece, then a fruit, then a tissue, each
 * consumed through a timed iTween coroutine. The trigger picks the coroutine by tag, and each step
 * enables the next through shared static state. KhungNghi flags re-pick a fruit prompt, and
 * HopGiay.hg's check2 and banTayNext arm the tissue. DelayTime2 finally resets randItem, re-arms
 * the chicken source and opens khungNv3, passing the sequence to the third character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Nv2 : MonoBehaviour
{
    public GameObject khungNghiNv2;
    public GameObject tayChiHopGiay;
    public GameObject khungNv3;
    public GameObject momNv2;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The trigger only listens while the prompt child 0 is shown, so items dropped at other
        // times are ignored.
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
    /// Each branch first clears its source's check2 flag and then starts the matching animation
    /// coroutine.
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
    /// Takes about 2 seconds in all: a 0.5 s move, then three 0.5 s rotations to -21, 21 and 0
    /// degrees. Only after that is the tissue object destroyed.
    /// </summary>
    IEnumerator DelayTime2()
    {
        iTween.MoveTo(HopGiay.hg.khanGiay, iTween.Hash("position", new Vector3(0.14f, 0.3f), "time",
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
        // Resetting randItem to 0 makes the next KhungNghi redraw show the chicken pointer.
        // DiaGaLv5's check2 is set back on here after it was cleared in the chicken branch.
        KhungNghi.randItem = 0;
        DiaGaLv5.dg5.check2 = true;
        khungNv3.SetActive(true);
        AudioManager.audioManager.PlaySingle(audioClip);
    }

    /// <summary>
    /// Moves the chosen chicken piece to the character's mouth and runs the eating animation. It
    /// spins the piece to 270 degrees and scales it to zero over 1 second, then hides it.
    /// </summary>
    IEnumerator DelayTime1()
    {
        iTween.MoveTo(DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand], iTween.Hash("position", new Vector3(0.25f, 0.6f), "time",
   0.5f, "easetype", iTween.EaseType.linear));
        momNv2.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip1);


        iTween.RotateTo(DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand], iTween.Hash("rotation", new Vector3(0f, 0f, 270f), "time",
   1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand], iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time",
   1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);

        this.transform.GetChild(0).gameObject.SetActive(false);

        DiaGaLv5.dg5.miengGa[DiaGaLv5.dg5.indexRand].SetActive(false);
        // Raising check with check1 false makes KhungNghi's next Update pick a random fruit, 1 to
        // 3, and show the fruit pointer.
        KhungNghi.check = true;
        KhungNghi.check1 = false;
        yield return new WaitForSeconds(0.1f);
        // The animator stays on for an extra 0.1 s after the piece disappears and is then turned
        // off.
        momNv2.GetComponent<Animator>().enabled = false;
    }

    IEnumerator DelayTime()
    {
        // randItem is 1 to 3 here, so randItem - 1 maps it to hoaQua index 0 to 2. For example,
        // randItem 2 moves hoaQua[1].
        iTween.MoveTo(DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1], iTween.Hash("position", new Vector3(0.25f, 0.6f), "time",
    0.5f, "easetype", iTween.EaseType.linear));
        momNv2.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip1);
        iTween.RotateTo(DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1], iTween.Hash("rotation", new Vector3(0f, 0f, 270f), "time",
   1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1], iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time",
   1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        DiaHoaQua.dhq.hoaQua[KhungNghi.randItem - 1].SetActive(false);

        this.transform.GetChild(0).gameObject.SetActive(false);
        // Closes this character's prompt frame and hands the next step to the tissue box. It shows
        // its pointer, sets check2 and passes child 0 as banTayNext.
        khungNghiNv2.SetActive(false);
        tayChiHopGiay.SetActive(true);
        HopGiay.hg.check2 = true;
        HopGiay.hg.banTayNext = this.transform.GetChild(0).gameObject;
        yield return new WaitForSeconds(0.1f);
        momNv2.GetComponent<Animator>().enabled = false;
    }
}
