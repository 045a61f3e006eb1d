/*
 * When this object, dragged through Dragable, touches something tagged "DiaLv2", it locks the
 * drag, hides tayChiDia and runs a pour sequence. DelayTime moves the object over the plate and
 * tilts it to 265°. It then spawns effectDuong and loops audioClip for one second. After removing
 * both, it tilts the object back and returns it to (0.64, 0.06). At the end it shows tayChiSalt.
 * Each wait equals the tween time before it, except the 0.2 s that starts pouring partway through
 * the tilt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PeperLv2 : MonoBehaviour
{

    public GameObject effectDuong;
    public GameObject tayChiDia;
    public GameObject tayChiSalt;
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
        if (col.gameObject.tag == "DiaLv2")
        {
            // Clearing check2 stops Dragable following the cursor, so the tweens below are not
            // overridden.
            transform.GetComponent<Dragable>().check2 = false;
            tayChiDia.SetActive(false);
            StartCoroutine(DelayTime());
        }
    }
    public IEnumerator DelayTime()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(2.46f, 0.41f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 265), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        // The field is replaced by the spawned copy, set 0.3 right of and 0.3 below the object at
        // sorting order 5. The destroy call after the one-second wait removes that copy.
        effectDuong = Instantiate(effectDuong, new Vector3(transform.position.x + 0.3f, transform.position.y - 0.3f), Quaternion.identity) as GameObject;
        effectDuong.GetComponent<Renderer>().sortingOrder = 5;
        AudioManager.audioManager.PlaySingleLoop(audioClip);
        yield return new WaitForSeconds(1);
        AudioManager.audioManager.StopSingle(audioClip);
        Destroy(effectDuong);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.64f, 0.06f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // Showing tayChiSalt at the end hands the player on to the next step.
        tayChiSalt.SetActive(true);
    }
}
