using UnityEngine;

public class DiaToLv2 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; the collider is on only while child 0 is active.
        if (transform.GetChild(0).gameObject.activeSelf == true)
        {
            transform.GetComponent<CircleCollider2D>().enabled = true;

        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;
        }
    }
}
