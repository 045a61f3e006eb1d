/*
 * Makes this object draggable with the mouse until it is dropped on something tagged "Noi", then
 * plays a fixed pour sequence and locks it. OnMouseDown starts the drag and swaps the hint child
 * for bantayChiNoi. Update follows the cursor while both flags hold. OnMouseUp tweens the object
 * back to where the press began, and VisibleTay restores the hint when that tween ends. The
 * trigger clears check1, which stops a drag in progress and leaves the mouse handlers doing
 * nothing from then on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Salt : MonoBehaviour
{
    public GameObject bantayChiNoi;
    Vector3 posStart;
    public GameObject effectDuong;
    public AudioClip audioClip;
    private float distance = 10f;
    private bool check = false;
    /// <summary>
    /// check1 starts true in Start and is only ever cleared, by the "Noi" trigger.
    /// </summary>
    private bool check1;
    void Start()
    {
        check1 = true;
    }
    void Update()
    {
        // Update only turns the collider on, never off, so once the hint child has been shown the
        // object stays clickable.
        if (gameObject.transform.GetChild(0).gameObject.activeSelf == true)
        {
            GetComponent<CircleCollider2D>().enabled = true;
        }
        if (check1 && check)
        {
            // The z of 10 tells ScreenToWorldPoint how far in front of the camera to place the
            // cursor point.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objtMouse = Camera.main.ScreenToWorldPoint(mousePosition);

            transform.position = objtMouse;
        }
    }
    void OnMouseDown()
    {
        if (check1)
        {
            check = true;
            posStart = transform.position;
            transform.GetChild(0).gameObject.SetActive(false);
            bantayChiNoi.SetActive(true);
        }
    }
    void OnMouseUp()
    {

        if (check1)
        {
            check = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f,
                "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
            bantayChiNoi.SetActive(false);
        }
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Noi")
        {
            check1 = false;
            bantayChiNoi.SetActive(false);
            // The coroutine runs about 2.7 s of waits in total and ends with the object parked at
            // (-1.6, -0.24) and bantayChiNoi shown again.
            StartCoroutine(DelayTime());
        }

    }

    IEnumerator DelayTime()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.75f, -1.1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, -110), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);

        AudioManager.audioManager.PlaySingleLoop(audioClip);
        // The field is replaced by the spawned copy, set 0.3 right of and 0.3 below the object and
        // drawn at sorting order 5; that copy is destroyed one second later.
        effectDuong = Instantiate(effectDuong, new Vector3(transform.position.x + 0.3f, transform.position.y - 0.3f), Quaternion.identity) as GameObject;
        effectDuong.GetComponent<Renderer>().sortingOrder = 5;
        
        yield return new WaitForSeconds(1);
        Destroy(effectDuong);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.audioManager.StopSingle(audioClip);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-1.6f, -0.24f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        bantayChiNoi.SetActive(true);
    }
}
