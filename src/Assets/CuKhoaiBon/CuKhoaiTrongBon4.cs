/*
 * Lets the player drag this object with the mouse, but only once its sprite is fully transparent,
 * and tweens it back to its start when released. Dropping it on an object tagged CuKhoaiTrenDia4
 * hides it, swaps that object's sprite to CuKhoaiSach and passes control to ChiecDia.cd.
 */
using UnityEngine;

public class CuKhoaiTrongBon4 : MonoBehaviour
{
    private bool check; 
    Vector3 posStart;
    public GameObject CuKhoaiTrenDia4;
    public Sprite CuKhoaiSach;
    public AudioClip audioClip;
    /// <summary>
    /// Depth given to ScreenToWorldPoint, so while dragged the object sits 10 units in front of
    /// Camera.main.
    /// </summary>
    private float distance = 10;
    void Start()
    {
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
        // The pickup is refused while alpha is above 0. Raising child 1's sortingOrder to 10 draws
        // it above the scene during the drag, and OnMouseUp sets it back to 3.
        if (GetComponent<SpriteRenderer>().color.a <= 0)
        {
            transform.GetComponent<Animator>().enabled = false;
            CuKhoaiTrenDia4.transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 10;
            check = true;
        }
        


    }
    private void OnMouseUp()
    {
        check = false;
        transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 3;
        // This runs on every release, even one that OnMouseDown refused. When the 0.5 s return
        // ends, iTween calls VisibleTay by name, which turns the Animator back on.
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        CuKhoaiTrenDia4.transform.GetChild(0).gameObject.SetActive(false);



     }
    public void VisibleTay()
    {
       transform.GetComponent<Animator>().enabled = true;
    }
   
     

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag =="CuKhoaiTrenDia4")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            transform.gameObject.SetActive(false);
            CuKhoaiTrenDia4.transform.GetChild(0).gameObject.SetActive(false);
            CuKhoaiTrenDia4.GetComponent<SpriteRenderer>().sprite = CuKhoaiSach;
            // Turning off the target's collider stops a second drop from triggering on it.
            CuKhoaiTrenDia4.GetComponent<PolygonCollider2D>().enabled = false ;
            ChiecDia.cd.Delay();
            ChiecDia.cd.transform.GetComponent<CircleCollider2D>().enabled = true;
            
        }
    }




}
