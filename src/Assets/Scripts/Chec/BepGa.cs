/*
 * Turns on this object's CircleCollider2D once its first child becomes active, and never turns it
 * off.
 */
using UnityEngine;

public class BepGa : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        if (this.transform.GetChild(0).gameObject.activeSelf)
        {
            this.transform.GetComponent<CircleCollider2D>().enabled = true;
        }
    }
}
