/*
 * Lets the player drag this object onto the one tagged "ChiecDia1". On release it tweens back to
 * its start, and on a hit it blanks its three sprite children, disables its collider and uses the
 * shared counter indexLatNam to choose which next object to unlock. The counter is static, so
 * every instance advances the same sequence.
 */
using UnityEngine;

public class NamCat : MonoBehaviour
{
    bool check;
    Vector3 posStart;

    public GameObject chiecDia1;
    /// <summary>
    /// Start sets this to 4 and each successful drop raises it by one before it is used.
    /// </summary>
    public static int indexLatNam;

    public GameObject namTrenDia2;

    public GameObject namTrenDia3;
    public GameObject namTrenDia4;

    bool check1;

    public GameObject hanh;
    public AudioClip audioClip;
    float distance = 10;
    // Start is called before the first frame update
    void Start()
    {
        check1 = true;
        posStart = transform.position;
        indexLatNam = 4;
    }
    

    // Update is called once per frame
    void Update()
    {
        if(check==true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }

    private void OnMouseDown() {
        //Tat chuyen dong tu nhiên
        GetComponent<Animator>().enabled=false;
        // The idle animation was turned off just above and is not re-enabled here; check then lets
        // Update move the object with the mouse.
        check=true;
        transform.GetChild(0).gameObject.SetActive(false);

        chiecDia1.GetComponent<CircleCollider2D>().enabled=true;
        chiecDia1.transform.GetChild(0).gameObject.SetActive(true);
    }

    private void OnMouseUp() {
        check=false;
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","VisibleTay"));
        chiecDia1.GetComponent<CircleCollider2D>().enabled=false;
        chiecDia1.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void VisibleTay()
    {
        // check1 goes false after a successful drop, so the hint child stays hidden even if the
        // return tween later calls this.
        if(check1)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }


    private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "ChiecDia1"){
            
            //am thanh
            AudioManager.audioManager.PlaySingle(audioClip);

            //sap xep theo thu tu

            indexLatNam++;
            // Example: the first hit raises 4 to 5, activates child 5 of chiecDia1 and unlocks
            // namTrenDia2 below; the fourth hit gives 8 and unlocks hanh.
            chiecDia1.transform.GetChild(indexLatNam).gameObject.SetActive(true); //Bat mui ten theo thu tu

             //kich hoat thanh phan
            check1 = false;

             // With its sprites blanked and its collider disabled, this object can no longer be
             // clicked after its one successful drop.
             transform.GetChild(1).GetComponent<SpriteRenderer>().sprite=null;
             transform.GetChild(2).GetComponent<SpriteRenderer>().sprite=null;
             transform.GetChild(3).GetComponent<SpriteRenderer>().sprite=null;
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<CircleCollider2D>().enabled = false;


            //bat Thanh Phan
            if(indexLatNam == 5)
            {
                namTrenDia2.transform.GetChild(0).gameObject.SetActive(true);
                namTrenDia2.GetComponent<PolygonCollider2D>().enabled=true;
            }
            if(indexLatNam == 6)
            {
                namTrenDia3.transform.GetChild(0).gameObject.SetActive(true);
                namTrenDia3.GetComponent<PolygonCollider2D>().enabled=true;
            }
            if(indexLatNam == 7)
            {
                namTrenDia4.transform.GetChild(0).gameObject.SetActive(true);
                namTrenDia4.GetComponent<PolygonCollider2D>().enabled=true;
            }
            //hanh
            if(indexLatNam == 8)
            {
                hanh.transform.GetChild(0).gameObject.SetActive(true);
                hanh.GetComponent<PolygonCollider2D>().enabled = true;  
            }
        }
    }
}
