/*
 * Runs a scripted cutting sequence once this knife, dragged through Dragable, touches an object
 * tagged "ConGa". The trigger locks dragging and starts DelayTime. DelayTime then repeats one step
 * eleven times: tween to a fixed point over 0.5 s, play audioClip, fire the "Dao" animator
 * trigger, wait 1 s, then swap or reveal the parts named in its fields. After a final tween out of
 * the way, canhtayCanhGaTrai is shown so the next stage can begin. The whole run lasts about 17 s
 * (11 × 1.5 s plus 0.5 s).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ConDaoLv2 : MonoBehaviour
{

    /// <summary>
    /// Each "ChuaCat" object is hidden and its matching "Cat" object shown at one step of
    /// DelayTime. minhGaChuaCat is the one exception: it is replaced by two objects at once.
    /// </summary>
    public GameObject canhTraiChuaCat;
    public GameObject canhTraiCat;
    public GameObject canhPhaiChuaCat;
    public GameObject canhPhaiCat;
    public GameObject duiTraiChuaCat;
    public GameObject duiTraiCat;
    public GameObject duiPhaiChuaCat;
    public GameObject duiPhaiCat;
    public GameObject minhGaChuaCat;
    public GameObject minhTraiCat;
    public GameObject minhPhaiCat;
    public GameObject tayChiConGa;
    /// <summary>
    /// mieng1 to mieng8 are only ever activated, in order, during the last six cutting steps.
    /// </summary>
    public GameObject mieng1;
    public GameObject mieng2;
    public GameObject mieng3;
    public GameObject mieng4;
    public GameObject mieng5;
    public GameObject mieng6;
    public GameObject mieng7;
    public GameObject mieng8;
    /// <summary>
    /// These sprites are put in turn on minhTraiCat and minhPhaiCat, and each renderer is then
    /// cleared to null once its pieces are out.
    /// </summary>
    public Sprite minhtrai1;
    public Sprite minhtrai2;
    public Sprite minhPhai1;
    public Sprite minhPhai2;
    public GameObject canhtayCanhGaTrai;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ConGa")
        {
            // Clearing check2 stops Dragable following the cursor and makes its mouse handlers
            // ignore input, so the knife does not snap back when released. Child 0 is already
            // hidden from the pickup, so Dragable's Update turns the collider off on its next
            // frame, and this trigger does not start the sequence again.
            transform.GetComponent<Dragable>().check2 = false;
            tayChiConGa.SetActive(false);
            StartCoroutine(DelayTime());
        }
    }

    IEnumerator DelayTime()
    {
        // Every step waits the same 0.5 s the tween takes, so the cut animation only starts once
        // the knife has arrived.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.04f, -0.29f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        // Hiding child 0 here keeps the hint off. While it stays off, Dragable's Update keeps the
        // knife's collider disabled.
        transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        canhTraiChuaCat.SetActive(false);
        canhTraiCat.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.31f, -0.35f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        canhPhaiChuaCat.SetActive(false);
        canhPhaiCat.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.88f, -1.22f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        duiTraiChuaCat.SetActive(false);
        duiTraiCat.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.4f, -1.17f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        duiPhaiChuaCat.SetActive(false);
        duiPhaiCat.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.09f, -0.72f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        // This step splits the body: minhGaChuaCat is replaced by both minhTraiCat and
        // minhPhaiCat, whose sprites the following steps change.
        minhGaChuaCat.SetActive(false);
        minhTraiCat.SetActive(true);
        minhPhaiCat.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.93f, -0.45f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        mieng1.SetActive(true);
        minhTraiCat.GetComponent<SpriteRenderer>().sprite = minhtrai1;

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.91f, -1.12f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        mieng2.SetActive(true);
        minhTraiCat.GetComponent<SpriteRenderer>().sprite = minhtrai2;

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.91f, -1.2f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        mieng3.SetActive(true);
        mieng4.SetActive(true);
        // With pieces 3 and 4 out, the left body's sprite is set to null, so its renderer draws
        // nothing.
        minhTraiCat.GetComponent<SpriteRenderer>().sprite = null;

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.32f, -0.42f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        mieng5.SetActive(true);
        minhPhaiCat.GetComponent<SpriteRenderer>().sprite = minhPhai1;

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.34f, -1.05f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        mieng6.SetActive(true);
        minhPhaiCat.GetComponent<SpriteRenderer>().sprite = minhPhai2;

        // This target matches the previous step, so the knife stays put for 0.5 s before cutting
        // again.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.34f, -1.05f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.PlaySingle(audioClip);
        transform.GetComponent<Animator>().SetTrigger("Dao");
        yield return new WaitForSeconds(1f);
        mieng7.SetActive(true);
        mieng8.SetActive(true);
        minhPhaiCat.GetComponent<SpriteRenderer>().sprite = null;


        // The knife is moved away to (4.56, -3.44) before the next hint is shown.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(4.56f, -3.44f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        canhtayCanhGaTrai.SetActive(true);


    }
}
