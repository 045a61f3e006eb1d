/*
 * When this object is dropped on something tagged "BonNuoc", it locks its drag, slides into place,
 * and turns off that object's collider and hint child. After 3 s it hides effectNuoc and moves
 * both itself and conDao into new positions at the same time. It then plays the NVNoiMan2 talk
 * animation for 2 s, after which conDao's hint child is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ConGa : MonoBehaviour
{

    public GameObject bonNuoc;
    public GameObject effectNuoc;
    public GameObject conDao;
    public AudioClip audioClip;
    public AudioClip audioClip1;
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
        if (col.gameObject.tag == "BonNuoc")
        {
            // Clearing check2 stops Dragable following the cursor, so the slide into place is not
            // overridden by the mouse.
            transform.GetComponent<Dragable>().check2 = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-1.96f, -1.39f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Turning off the basin's collider and hint stops further drops there.
            bonNuoc.GetComponent<CircleCollider2D>().enabled = false;
            bonNuoc.transform.GetChild(0).gameObject.SetActive(false);
            StartCoroutine(DelayTime());
        }
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(3f);
        effectNuoc.SetActive(false);
        
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.88f, -0.96f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(conDao, iTween.Hash("position", new Vector3(3.13f, -1.71f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // The coroutine runs on this component, so conDao's hint child appears 2 s later only if
        // this object is still active.
        StartCoroutine(NVNoiMan2.nvNoiLv2.NhanVatKhen(conDao.transform.GetChild(0).gameObject,2f));
        AudioManager.audioManager.PlaySingle(audioClip);
    }
}
