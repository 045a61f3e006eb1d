using UnityEngine;

public class CuToiSach : MonoBehaviour
{
    public GameObject dao;
    public static bool check;
    // Start is called before the first frame update
    void Start()
    {
        check = true;
    }

    // Update is called once per frame
    void Update()
    {
        if ( check == true && transform.GetComponent<SpriteRenderer>().sprite != null)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            dao.transform.GetChild(0).gameObject.SetActive(true);
            dao.GetComponent<CircleCollider2D>().enabled = true;
            check = false;
        }
    }
}
