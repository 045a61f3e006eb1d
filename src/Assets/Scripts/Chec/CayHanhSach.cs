/*
 * Polls each frame for this object's sprite to become non-null. The first time it is, it hides its
 * own hint, shows dao's hint and enables dao's collider.
 */
using UnityEngine;

public class CayHanhSach : MonoBehaviour 
{
    public GameObject dao;
    /// <summary>
    /// Static and set only by its initializer, not in Start, so once cleared it stays false for
    /// every instance.
    /// </summary>
    public static bool check = true;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (check)
        {
            if (this.GetComponent<SpriteRenderer>().sprite != null)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                dao.transform.GetChild(0).gameObject.SetActive(true);
                dao.GetComponent<CircleCollider2D>().enabled = true;
                check = false;
            }
        }
          
	}
}
