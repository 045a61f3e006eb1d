/*
 * A click shows buoc1 and hides buoc2. When the static check is set, the click also hides the dish
 * hint, starts ChiecDia.cd.Delay1, disables CaiDia's collider and swaps Group1 for Group2.
 */
using UnityEngine;

public class BtnExit : MonoBehaviour 
{
	public GameObject buoc1;
	public GameObject buoc2;
    public static bool check;
    public GameObject TayChiDanDia;
    public GameObject CaiDia;
    public GameObject NvNoi;
    public GameObject Group1;
    public GameObject Group2;
	// Use this for initialization
	void Start () 
	{
        // Reset on each Start, so the extra steps run only after other code sets check.
        check = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnMouseDown()
	{
        if (!check)
        {
            buoc1.SetActive(true);
            buoc2.SetActive(false);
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
        }
		
	}
}
