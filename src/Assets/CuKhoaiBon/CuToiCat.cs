/*
 * Drags one piece to the dish chiecDia, whose collider is on only while a drag is held, and counts
 * drops in a static counter shared by every instance. Each drop on an object tagged ChiecDia1
 * shows the next child of chiecDia, empties this piece and turns off its collider. The first drop
 * unlocks cuToiTrenDia2, the second unlocks cuToiTrenDia3, and the third tweens five scene objects
 * to new places.
 */
using UnityEngine;

public class CuToiCat : MonoBehaviour
{
    private bool check;

    Vector3 posStart;

    private bool check1;

    public GameObject chiecDia;


    /// <summary>
    /// Shared by all instances and reset to 9 in each Start. The first drop makes it 10 and shows
    /// chiecDia's child 10; the values 10, 11 and 12 select the steps below.
    /// </summary>
    private static int indexLatCuToi;


    public GameObject dia3, dia4, thot, maysaySinhTo, dao;
    public GameObject cuToiTrenDia2, cuToiTrenDia3;
    public AudioClip audioClip;
    private float distance = 10;

    // Start is called before the first frame update
    void Start()
    {
        check1 = true;
        indexLatCuToi = 9;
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
        transform.GetComponent<Animator>().enabled = false;
        check = true;
        transform.GetChild(0).gameObject.SetActive(false);
        chiecDia.transform.GetChild(0).gameObject.SetActive(true);
        // The dish collider is on only during the drag, so a drop trigger can only happen while
        // the player holds this piece.
        chiecDia.GetComponent<CircleCollider2D>().enabled = true;


    }
    private void OnMouseUp()
    {
        check = false;
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        chiecDia.transform.GetChild(0).gameObject.SetActive(false);
        chiecDia.GetComponent<CircleCollider2D>().enabled = false;
       
    }
    
    public void VisibleTay()
    {
        // check1 turns false after a successful drop, so child 0 stays hidden after the return
        // tween.
        if (check1 == true)
        {
            transform.GetChild(0).gameObject.SetActive(true);
           
        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag =="ChiecDia1")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            indexLatCuToi = indexLatCuToi + 1;
            check1 = false;
            chiecDia.transform.GetChild(indexLatCuToi).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            // Clearing the three child sprites leaves the piece empty while OnMouseUp still tweens
            // it back to posStart.
            transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = null;
            transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = null;
            transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = null;
            GetComponent<CircleCollider2D>().enabled = false;
            if(indexLatCuToi == 10)
            {
                cuToiTrenDia2.transform.GetChild(0).gameObject.SetActive(true);
                cuToiTrenDia2.GetComponent<CircleCollider2D>().enabled = true;

            }
            if (indexLatCuToi == 11)
            {
                cuToiTrenDia3.transform.GetChild(0).gameObject.SetActive(true);
                cuToiTrenDia3.GetComponent<CircleCollider2D>().enabled = true;
                

            }
            // On the third drop, dia3, dia4, thot, maysaySinhTo and dao are tweened to fixed
            // positions over 0.5 s.
            if (indexLatCuToi == 12)
            {
                iTween.MoveTo(dia3, iTween.Hash("position", new Vector3(2.91f, -4, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(dia4, iTween.Hash("position", new Vector3(2.91f, -1.96f, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(thot, iTween.Hash("position", new Vector3(-6, -1, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(maysaySinhTo, iTween.Hash("position", new Vector3(-1, -0.5f, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(dao, iTween.Hash("position", new Vector3(1, -4, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
                
            }
        }
    }
}
