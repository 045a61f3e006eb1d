/*
 * Each frame it copies the active state of child 0 onto its CircleCollider2D, so the object can be
 * clicked only while child 0 is shown.
 */
using UnityEngine;

public class KeNuocSot : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        if (transform.GetChild(0).gameObject.activeSelf == true)
        {
            GetComponent<CircleCollider2D>().enabled = true;
        } else
        {
            GetComponent<CircleCollider2D>().enabled = false;
        }
    }
}
