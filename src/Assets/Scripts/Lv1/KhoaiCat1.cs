/*
 * Handles dragging a cut potato piece onto a plate tagged "ChiecDia2". The static counter
 * indexLatKhoai is shared by every instance and counts drops across all pieces. Each drop shows
 * the plate child at the new count, then blanks this piece's sprite and collider. Counts 2, 4 and
 * 6 unlock the next whole potato on the plate and re-enable cuKhoaiSach's collider. Count 8 slides
 * chiecdia3 in and unlocks cayNam1.
 */
using UnityEngine;

public class KhoaiCat1 : MonoBehaviour
{

    bool check = false;
    private Vector3 posStart;
    public GameObject chiecDia;
    /// <summary>
    /// Because this field is static, each instance's Start resets it to 0. All Starts must
    /// therefore run before any drop, or earlier counts are lost.
    /// </summary>
    public static int indexLatKhoai;
    /// <summary>
    /// check1 is cleared on a successful drop so that the pending return tween does not show the
    /// hint again.
    /// </summary>
    bool check1;
    public GameObject khoaicat2;
    public GameObject cuKhoaiTrenDia2;
    public GameObject cuKhoaiTrenDia3;
    public GameObject cuKhoaiTrenDia4;
    public GameObject cuKhoaiSach;
    public GameObject dao;
    public GameObject chiecdia3;
    public GameObject cayNam1;
    void Start()
    {
        check1 = true;
        indexLatKhoai = 0;
        posStart = transform.position;
    }

    float distance = 10f;

    void Update()
    {
        if (check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);

            transform.position = objectPos;
        }
    }

    private void OnMouseDown()
    {
        // The Animator is turned off at first press and is not re-enabled here.
        GetComponent<Animator>().enabled = false;
        check = true;
        transform.GetChild(0).gameObject.SetActive(false);
        // The plate's child 0 is shown only while dragging. Its children from 1 upward are the
        // pieces placed by drops.
        chiecDia.transform.GetChild(0).gameObject.SetActive(true);
    }

    private void OnMouseUp()
    {
        check = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        chiecDia.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void VisibleTay()
    {
        if (check1)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
       
    }
    public AudioClip audioClip;

     void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ChiecDia2")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            // The counter is incremented before it is used as an index, so the first drop shows
            // plate child 1. This keeps child 0 free for the drag hint.
            indexLatKhoai += 1;
            check1 = false;
            chiecDia.transform.GetChild(indexLatKhoai).gameObject.SetActive(true);

            transform.GetChild(0).gameObject.SetActive(false);
            // The GameObject stays active but has no sprite and no collider, so the piece vanishes
            // and cannot trigger a second time.
            GetComponent<SpriteRenderer>().sprite = null;
            GetComponent<PolygonCollider2D>().enabled = false;
            // Worked through: drops 1–8 show plate children 1–8. Only the even counts 2, 4 and 6
            // unlock the next potato, and odd counts just place a piece.
            if (indexLatKhoai == 2)
            {
         
                cuKhoaiTrenDia2.transform.GetChild(0).gameObject.SetActive(true);
                cuKhoaiTrenDia2.GetComponent<PolygonCollider2D>().enabled = true;
                cuKhoaiSach.GetComponent<CircleCollider2D>().enabled = true;
            } 

            if (indexLatKhoai == 4)
            {
                cuKhoaiTrenDia3.transform.GetChild(0).gameObject.SetActive(true);
                cuKhoaiTrenDia3.GetComponent<PolygonCollider2D>().enabled = true;
                cuKhoaiSach.GetComponent<CircleCollider2D>().enabled = true;
            }

            if (indexLatKhoai == 6)
            {
                cuKhoaiTrenDia4.transform.GetChild(0).gameObject.SetActive(true);
                cuKhoaiTrenDia4.GetComponent<PolygonCollider2D>().enabled = true;
                cuKhoaiSach.GetComponent<CircleCollider2D>().enabled = true;
             
            }
            if (indexLatKhoai == 8)
            {
                // The plate moves to a fixed world position over 0.2 s, and then iTween sends
                // "EnableBanTay" to chiecdia3.
                iTween.MoveTo(chiecdia3, iTween.Hash("position", new Vector3(2.91f, -1.96f, 0.0f), "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "EnableBanTay"));
                cayNam1.transform.GetChild(0).gameObject.SetActive(true);
                cayNam1.GetComponent<PolygonCollider2D>().enabled = true;
            }
        }
    }
   
 



}
