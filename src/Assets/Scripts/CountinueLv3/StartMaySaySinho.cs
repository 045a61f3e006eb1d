/*
 * Runs a machine when this button is clicked. The click hides the hint child and fires
 * "StartMaySay" on the parent's animator. After 0.5 s, delay enables the parent animator, fires
 * "Xay" and loops audioClip for 6 s. It then stops the parent animator, resets this object's
 * rotation and swaps in the cachuaXay sprite. Finally it sets MaySaySinhTo.trangthai to
 * "trangthai3", enables the parent's BoxCollider2D, slides dia4 and batvang into place and shows
 * the parent's third child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartMaySaySinho : MonoBehaviour
{
    public GameObject cachuaTrongMayXay;
    public Sprite cachuaXay;
    public GameObject dia4;
    public GameObject batvang;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The collider follows the hint child, so the button can only be clicked while the hint is
        // visible.
        if (transform.GetChild(0).gameObject.activeSelf == true)
        {
            GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            GetComponent<CircleCollider2D>().enabled = false;
        }
    }
    void OnMouseDown()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        transform.parent.GetComponent<Animator>().SetTrigger("StartMaySay");
        StartCoroutine(delay());

    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(0.5f);

        transform.parent.GetComponent<Animator>().enabled = true;
        transform.parent.GetComponent<Animator>().SetTrigger("Xay");
        AudioManager.audioManager.PlaySingleLoop(audioClip);
        yield return new WaitForSeconds(6);
        AudioManager.audioManager.StopSingle(audioClip);
        transform.parent.GetComponent<Animator>().enabled = false;
        // Stopping the animator freezes the transform where it was, so the rotation is reset by
        // hand.
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        cachuaTrongMayXay.GetComponent<SpriteRenderer>().sprite = cachuaXay;

        // Update sets the collider from the hint child every frame, so this only holds while the
        // hint stays hidden.
        GetComponent<CircleCollider2D>().enabled = false;
        MaySaySinhTo.trangthai = "trangthai3";
        // The parent's BoxCollider2D is only enabled after the run, so the parent is not clickable
        // until then.
        transform.parent.GetComponent<BoxCollider2D>().enabled = true;
        iTween.MoveTo(dia4, iTween.Hash("position", new Vector3(6f, -2f, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(batvang, iTween.Hash("position", new Vector3(1.2f, -1.9f, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        // GetChild(2) is the parent's third child by order, so reordering the parent's children
        // changes what appears here.
        transform.parent.GetChild(2).gameObject.SetActive(true);
        

    }
}
