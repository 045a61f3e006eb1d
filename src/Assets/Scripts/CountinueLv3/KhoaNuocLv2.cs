/*
 * Controls a tap that starts the water running. Start waits 0.2 s and then has NVNoiMan2 play its
 * talk animation for 4 s, after which child 0 (the hint) is shown. Once that hint is active,
 * Update enables the collider so OnMouseDown can fire. A click starts the animator, the water
 * effect and the looping sound, and shows banTayChiGa. Update then fades nuocDuoi and nuocTren in
 * until nuocDuoi is fully opaque.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KhoaNuocLv2 : MonoBehaviour
{

    public GameObject nuocTren;
    public GameObject nuocDuoi;
    public GameObject effectNuoc;
    public GameObject banTayChiGa;
    public AudioClip audioClip;
    public AudioClip audioClip1;
    private bool check;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(DelayTime());
        check = false;
    }
    IEnumerator DelayTime()
    {
        // The 0.2 s wait means nvNoiLv2, which NVNoiMan2 assigns in its own Start, is read only
        // after that Start has run.
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(NVNoiMan2.nvNoiLv2.NhanVatKhen(transform.GetChild(0).gameObject,4f));
        AudioManager.audioManager.PlaySingle(audioClip);
    }
    // Update is called once per frame
    void Update()
    {
        // Update never disables the collider, so turning it off after the click is left to
        // OnMouseDown.
        if (transform.GetChild(0).gameObject.activeSelf == true)
        {
            GetComponent<CircleCollider2D>().enabled = true;
        }
        if (check == true)
        {
            Color c = nuocDuoi.GetComponent<SpriteRenderer>().color;
            // Alpha rises 0.004 per frame, so going from 0 to 1 takes 250 frames, about 4 s at 60
            // fps. The check uses nuocDuoi's alpha only.
            c.a += 0.004f;
            nuocDuoi.GetComponent<SpriteRenderer>().color = c;
            Color c1 = nuocTren.GetComponent<SpriteRenderer>().color;
            c1.a += 0.004f;
            nuocTren.GetComponent<SpriteRenderer>().color = c1;
            if (c.a >= 1)
            {
                check = false;
                // The animator was enabled by OnMouseDown, so this toggle switches it off once the
                // fill is done.
                GetComponent<Animator>().enabled = !GetComponent<Animator>().enabled;
            }

        }

    }
    public void OnMouseDown()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<Animator>().enabled = true;
        effectNuoc.SetActive(true);
        AudioManager.audioManager.PlaySingleLoop(audioClip1);
        check = true;
        banTayChiGa.SetActive(true);
    }
}
