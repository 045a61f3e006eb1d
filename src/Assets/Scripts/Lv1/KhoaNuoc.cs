/*
 * Makes a tap-to-fill control. Start launches ManagerNvNoi.nvNoi.delay as a coroutine. A press
 * while BanTayChiDan is active toggles the Animator, starts a looping clip and sets check. Update
 * then raises both water sprites' alpha each frame. When the lower water is opaque it stops the
 * clip, toggles the Animator back, hides the effect and the parent's child 2, and unlocks
 * CuKhoai1.
 */
using UnityEngine;

public class KhoaNuoc : MonoBehaviour
{
    public GameObject nuocTren;
    public GameObject nuocDuoi;
    public GameObject effectNuoc;
    public GameObject CuKhoai1;
    public GameObject BanTayChiDan;
    public bool check;
    void Start()
    {
        check = false;
        StartCoroutine(ManagerNvNoi.nvNoi.delay());
    }

    void Update()
    {
        if (check)
        {
            effectNuoc.SetActive(true);
            Color c1 = nuocDuoi.GetComponent<SpriteRenderer>().color;
            // The step is per frame, not scaled by time. Starting from alpha 0, 1 / 0.004 = 250
            // frames, about 4 s at 60 fps.
            c1.a += 0.004f;
            nuocDuoi.GetComponent<SpriteRenderer>().color = c1;

            Color c2 = nuocTren.GetComponent<SpriteRenderer>().color;
            c2.a += 0.004f;
            nuocTren.GetComponent<SpriteRenderer>().color = c2;

            // Only the lower sprite's alpha ends the fill. The upper one rises by the same step,
            // so the two stay in lockstep only if they start at equal alpha.
            if (c1.a >= 1)
            {
                check = false;


                AudioManager.audioManager.StopSingle(audioClip);

                // This is a toggle rather than a set, so it undoes the toggle made in OnMouseDown
                // only if the two stay paired.
                GetComponent<Animator>().enabled = !GetComponent<Animator>().enabled;
                effectNuoc.SetActive(false);
                transform.parent.GetChild(2).gameObject.SetActive(false);
                CuKhoai1.transform.GetChild(0).gameObject.SetActive(true);
                // A toggle as well: CuKhoai1's collider ends up enabled only if it was disabled
                // beforehand.
                CuKhoai1.GetComponent<PolygonCollider2D>().enabled = !CuKhoai1.GetComponent<PolygonCollider2D>().enabled;
            }
        }
    }

    public AudioClip audioClip;
    private void OnMouseDown()
    {
        if (BanTayChiDan.activeSelf)
        {
            // A press is ignored unless the guide hand BanTayChiDan is showing.
            GetComponent<Animator>().enabled = !GetComponent<Animator>().enabled;

            AudioManager.audioManager.PlaySingleLoop(audioClip);

            check = true;
        }
    }

    private void OnMouseUp()
    {
        if (BanTayChiDan.activeSelf)
        {
            // Disabling the collider on release means this control can start the fill only once.
            GetComponent<CircleCollider2D>().enabled = false;
        }
    }
}
