/*
 * Drives a dragged tool that follows the mouse, returns to posStart on release, and starts a timed
 * coroutine when it touches one of four tagged targets. Each coroutine fires an Animator trigger,
 * plays audioClip, waits, and then empties the target's sprite and collider. It then turns on the
 * matching frame object with its animation and collider, and turns off this tool's own collider.
 * Every press shows cuKhoaiSach's child 0, so every coroutine hides it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dao : MonoBehaviour
{
    private bool check;
    private bool check1;
    Vector3 posStart;
    public GameObject cuKhoaiSach;
    public GameObject frameCuKhoai;
    public Sprite khoaiLat1;
    public Sprite khoaiLat2;

    public GameObject cayNamSach;
    public GameObject frameCayNamSach;
    public Sprite spFramCayNamSach;

    public GameObject cayHanhSach;
    public GameObject frameCayHanhSach;
    public Sprite spFrameCayHanhSach;


    public GameObject cuToiSach;
    public GameObject frameCutoiSach;
    public Sprite spCuToiSach;
    public AudioClip audioClip;
    private float distance = 10;
    // Start is called before the first frame update
    void Start()
    {
        // posStart is recorded only once, so every release tweens back to the position the tool
        // had when the scene started.
        posStart = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (check == true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 transfom = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = transfom;
        }

    }
    private void OnMouseDown()
    {

        // cuKhoaiSach's child 0 is shown on every press, whichever target the drag will hit.
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
        check = true;
        
    }
    private void OnMouseUp()
    {
        check = false;
        // When the 0.5 s tween ends, iTween calls VisibleTay by name, so renaming that method
        // breaks the link.
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(false);

    }
    public void VisibleTay()
    {
        if (check1 == true)
        {
            transform.GetChild(0).gameObject.SetActive(true);

        }

    }
    /// <summary>
    /// Each tag starts its own coroutine. The checks are separate ifs, but a collider has only one
    /// tag, so at most one of them matches.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "CuKhoaiSach")
        {
            StartCoroutine(delay());
        }
        if (col.gameObject.tag == "CayNamSach")
        {
            StartCoroutine(delay1());
        }
        if (col.gameObject.tag == "CayHanhSach")
        {
            StartCoroutine(delay2());
        }
        if (col.gameObject.tag == "CuToiSach")
        {
            StartCoroutine(delay3());
        }
    }
    /// <summary>
    /// Plays audioClip once and waits 1 s for the Dao animation. It then turns on frameCuKhoai,
    /// gives its two children the khoaiLat1 and khoaiLat2 sprites, enables their Animators and
    /// PolygonCollider2Ds, and turns off the colliders of both this tool and cuKhoaiSach.
    /// </summary>
    IEnumerator delay()
    {
        transform.GetComponent<Animator>().SetTrigger("Dao");
        AudioManager.audioManager.PlaySingle(audioClip);
        yield return new WaitForSeconds(1f);
        cuKhoaiSach.GetComponent<SpriteRenderer>().sprite = null;
        frameCuKhoai.SetActive(true);
        transform.GetComponent<CircleCollider2D>().enabled = false;
        // With check1 false, VisibleTay no longer shows child 0 after the return tween.
        check1 = false;
        transform.GetChild(0).gameObject.SetActive(false);
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(false);
        frameCuKhoai.transform.GetChild(0).GetComponent<Animator>().enabled = true;
        frameCuKhoai.transform.GetChild(1).GetComponent<Animator>().enabled = true;
        frameCuKhoai.transform.GetChild(0).GetComponent<PolygonCollider2D>().enabled = true;
        frameCuKhoai.transform.GetChild(1).GetComponent<PolygonCollider2D>().enabled = true;
        frameCuKhoai.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = khoaiLat1;
        frameCuKhoai.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = khoaiLat2;
        cuKhoaiSach.GetComponent<CircleCollider2D>().enabled = false;




    }

    /// <summary>
    /// Loops audioClip for the 1.5 s of the Dao1 animation and stops it before swapping cayNamSach
    /// for frameCayNamSach. Children 1 to 3 of frameCayNamSach all get spFramCayNamSach.
    /// </summary>
    IEnumerator delay1()
    {
        transform.GetComponent<Animator>().SetTrigger("Dao1");
        check1 = false;
        AudioManager.audioManager.PlaySingleLoop(audioClip);
        yield return new WaitForSeconds(1.5f);
        AudioManager.audioManager.StopSingle(audioClip);
        cayNamSach.GetComponent<SpriteRenderer>().sprite = null;
        cayNamSach.GetComponent<CircleCollider2D>().enabled = false;
        frameCayNamSach.SetActive(true);
        frameCayNamSach.GetComponent<CircleCollider2D>().enabled = true;
        cayNamSach.transform.GetChild(0).gameObject.SetActive(false);
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(false);
        transform.GetComponent<CircleCollider2D>().enabled = false;
        frameCayNamSach.GetComponent<Animator>().enabled = true;
        frameCayNamSach.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite
          = spFramCayNamSach;
        frameCayNamSach.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite
            = spFramCayNamSach;
        frameCayNamSach.transform.GetChild(3).GetComponent<SpriteRenderer>().sprite
            = spFramCayNamSach;



    }
    /// <summary>
    /// Follows the same pattern with the Dao3 trigger and a 2 s wait. cayHanhSach is emptied, and
    /// frameCayHanhSach is shown and animated with its CircleCollider2D turned on.
    /// </summary>
    IEnumerator delay2()
    {
        transform.GetComponent<Animator>().SetTrigger("Dao3");
        check1 = false;
        AudioManager.audioManager.PlaySingleLoop(audioClip);
        yield return new WaitForSeconds(2f);
        AudioManager.audioManager.StopSingle(audioClip);
        transform.GetComponent<CircleCollider2D>().enabled = false;
        cayHanhSach.GetComponent<SpriteRenderer>().sprite = null;
        cayHanhSach.GetComponent<CircleCollider2D>().enabled = false;
        cayHanhSach.transform.GetChild(0).gameObject.SetActive(false);
        frameCayHanhSach.GetComponent<Animator>().enabled = true;
        frameCayHanhSach.SetActive(true);
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(false);
        frameCayHanhSach.GetComponent<CircleCollider2D>().enabled = true;


    }
    /// <summary>
    /// Mirrors delay1, reusing the Dao1 trigger and the 1.5 s wait, for cuToiSach and
    /// frameCutoiSach, with spCuToiSach on children 1 to 3.
    /// </summary>
    IEnumerator delay3()
    {
        transform.GetComponent<Animator>().SetTrigger("Dao1");
        check1 = false;
        AudioManager.audioManager.PlaySingleLoop(audioClip);
        yield return new WaitForSeconds(1.5f);
        AudioManager.audioManager.StopSingle(audioClip);
        transform.GetComponent<CircleCollider2D>().enabled = false;
        cuToiSach.GetComponent<SpriteRenderer>().sprite = null;
        cuToiSach.GetComponent<CircleCollider2D>().enabled = false;
        frameCutoiSach.SetActive(true);
        frameCutoiSach.GetComponent<CircleCollider2D>().enabled = true;
        cuKhoaiSach.transform.GetChild(0).gameObject.SetActive(false);
        frameCutoiSach.GetComponent<Animator>().enabled = true;
        frameCutoiSach.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite
          = spCuToiSach;
        frameCutoiSach.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite
            = spCuToiSach;
        frameCutoiSach.transform.GetChild(3).GetComponent<SpriteRenderer>().sprite
            = spCuToiSach;



    }


  
}
