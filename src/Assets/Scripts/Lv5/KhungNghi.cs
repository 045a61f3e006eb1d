/*
 * Shows one of the four child prompts and switches on a pointer hand whenever the static check
 * flag is raised. Other scripts drive it only through its static fields: check asks for one
 * redraw, check1 forces child 0, and randItem holds the chosen item.
 */
using UnityEngine;

public class KhungNghi : MonoBehaviour
{
    public GameObject tayChiDiaHoaQua;
    public GameObject taychiDiaGa;
    public static int randItem;
    public static bool check = false;
    public static bool check1 = false;
    public int idNhanVat;
    public static KhungNghi kn;
    // Start is called before the first frame update
    void Start()
    {
        check = true;
        check1 = true;
        if (kn != null)
        {
            Destroy(kn);
        }
        else
        {
            kn = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (check == true)
        {
            for (int i = 0; i < 4; i++)
            {
                this.transform.GetChild(i).gameObject.SetActive(false);
            }
            if (check1)
            {
                this.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                // Random.Range with int arguments excludes the upper bound, so randItem is 1, 2 or
                // 3. Nv2 and Nv3 subtract one from it to index the fruit array.
                randItem = Random.Range(1, 4);
                Debug.Log(randItem);
                this.transform.GetChild(randItem).gameObject.SetActive(true);
            }



            // randItem is 0 on the check1 pass when nothing earlier has set it, or after Nv2 or
            // Nv3 reset it, so that pass turns on the chicken pointer.
            if (randItem != 0)
            {
                tayChiDiaHoaQua.SetActive(true);
            }
            else
            {
                taychiDiaGa.SetActive(true);
            }
            check = false;
        }
    }
}
