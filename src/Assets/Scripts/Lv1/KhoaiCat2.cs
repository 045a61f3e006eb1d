/*
 * Declares a plate reference and the usual drag fields, but its Start and Update bodies are empty,
 * so it does nothing per frame.
 */
using UnityEngine;

public class KhoaiCat2 : MonoBehaviour
{
    bool check = false;
    private Vector3 posStart;
    public GameObject chiecDia;
    void Start()
    {
        
    }

    float distance = 10f;

    void Update()
    {
        
    }

  
}
