using UnityEngine;

public class RauCaChua : MonoBehaviour
{
    public Sprite[] rauCaChua;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = rauCaChua[CaChuaLv4.index];
    }

    // Update is called once per frame
    void Update()
    {
    }
}
