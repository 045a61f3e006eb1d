/*
 * Counts trigger hits from an object tagged CheckCuKhoai as a draining fill on ImgCuKhoai and
 * spawns prefabsVoKhoai at child 0 on each hit. When the fill is empty, Update tweens CuKhoai to
 * posDiemDen and refills it for the next round. After the fourth time the fill empties, it
 * switches the scene to its next group.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragCayCao : MonoBehaviour
{
    public Image ImgCuKhoai;
    public GameObject CuKhoai;
    public GameObject prefabsVoKhoai;
    public GameObject posDiemDen;
    public int index;
    public GameObject btnExit;
    public Sprite spriteComplete;
    public GameObject BanTayChiComple;

    public GameObject CuKhoaiTrenDia1;
    public GameObject CuKhoaiTrenDia2;
    public GameObject CuKhoaiTrenDia3;
    public GameObject CuKhoaiTrenDia4;
    public Sprite CuKhoaiGotRoi;


    public AudioClip audioClip;
    public AudioClip[] audioClip1;
    public GameObject buoc1, buoc2;
    public GameObject Group1, Group2;

    public GameObject CaiDia;
    public GameObject TayChiDanDia;
    bool check;
    private void Start()
    {
        index = 0;
        check = true;
    }
    private void Update()
    {
        // index counts finished rounds. When the fill empties with index at 0, 1 or 2, it refills
        // and index becomes 1, 2 or 3. The fourth empty, at index 3, takes the else branch, and
        // only once, because check is cleared there.
        if (check == true && ImgCuKhoai.fillAmount <= 0)
        {
            iTween.MoveTo(CuKhoai.gameObject, iTween.Hash("position", posDiemDen.transform.position, "time", 1, "easetype", iTween.EaseType.easeInOutExpo));
            if (index < 3)
            {
                // Unity's Vector3 == allows a tiny tolerance, so this holds once the 1 s tween has
                // landed.
                if(CuKhoai.transform.position == posDiemDen.transform.position)
                {
                    index = index + 1;
                    ImgCuKhoai.fillAmount = 1f;
                    iTween.MoveTo(CuKhoai.gameObject, iTween.Hash("position", new Vector3(0, -0.3f, 0), "time", 1, "easetype", iTween.EaseType.easeInOutExpo));
                }
            }
            else
            {
                buoc1.SetActive(true);
                buoc2.SetActive(false);
                TayChiDanDia.SetActive(false);
                ChiecDia.cd.Delay1();
                CaiDia.GetComponent<CircleCollider2D>().enabled = false;
                Group1.SetActive(false);
                Group2.SetActive(true);
                CuKhoaiTrenDia1.GetComponent<SpriteRenderer>().sprite = CuKhoaiGotRoi;
                CuKhoaiTrenDia2.GetComponent<SpriteRenderer>().sprite = CuKhoaiGotRoi;
                CuKhoaiTrenDia3.GetComponent<SpriteRenderer>().sprite = CuKhoaiGotRoi;
                CuKhoaiTrenDia4.GetComponent<SpriteRenderer>().sprite = CuKhoaiGotRoi;
                // audioClip1 needs at least five clips, because Random.Range(0, 5) returns an
                // index from 0 to 4.
                AudioManager.audioManager.PlaySingle(audioClip1[Random.Range(0, 5)]);
                BanTayChiComple.SetActive(true);
                check = false;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "CheckCuKhoai" && ImgCuKhoai.fillAmount > 0)
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            // fillAmount starts at 1, so about ten hits empty it. The > 0 check ignores any hits
            // after it is empty.
            ImgCuKhoai.fillAmount -= 0.1f;
            prefabsVoKhoai = Instantiate(prefabsVoKhoai, transform.GetChild(0).position, Quaternion.identity)as GameObject;

        }
    }

}
