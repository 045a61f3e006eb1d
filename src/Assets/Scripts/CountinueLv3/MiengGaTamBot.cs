/*
 * Fades out a dragged piece each time it enters an object tagged "DiaTo", and retires it when the
 * fade is complete. A retired piece is moved to a random spot, a random cheer from audioClip2
 * plays, and the shared counter goes up. The twelfth piece spawns the effect, plays audioClip1 and
 * starts banTayNext's animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiengGaTamBot : MonoBehaviour
{
    public GameObject bantayChiDiaTo;


    public GameObject banTayNext;
    /// <summary>
    /// index is static, so all pieces share one count. The Start of each instance resets it to 0.
    /// </summary>
    public static int index;
    public GameObject effect;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    public AudioClip[] audioClip2;
    // Use this for initialization
    void Start()
    {
        index = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "DiaTo")
        {
            Color c = GetComponent<SpriteRenderer>().color;
            // The alpha drops 0.01 on each separate entry, not per frame, so a piece at full alpha
            // needs about 100 entries before it is retired.
            c.a -= 0.01f;
            GetComponent<SpriteRenderer>().color = c;
            if (c.a <= 0)
            {

                // Locking and then disabling Dragable stops the drag, and with Dragable disabled
                // its Update no longer toggles the collider.
                GetComponent<Dragable>().check2 = false;
                GetComponent<Dragable>().enabled = false;
                bantayChiDiaTo.SetActive(false);
                AudioManager.audioManager.PlaySingle(audioClip);
                StartCoroutine(DelayTime());

            }
        }
    }

    IEnumerator DelayTime()
    {

        // The destination is random, with x in 2.4–3.3 and y between -2 and -1.5.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(Random.Range(2.4f, 3.3f), Random.Range(-1.5f, -2f)), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        banTayNext.SetActive(true);
        // Random.Range with integers excludes 5, so only the first five clips of audioClip2 are
        // ever picked.
        AudioManager.audioManager.PlaySingle(audioClip2[Random.Range(0, 5)]);
        index++;
        if(index==12)
        {
            effect = Instantiate(effect, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            AudioManager.audioManager.PlaySingle(audioClip1);
            banTayNext.GetComponent<Animator>().enabled = true;
        }
    }
}
