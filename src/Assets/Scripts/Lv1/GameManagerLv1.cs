/*
 * Holds scene references to a KhoaiTay array and BonNuoc, and its Start and Update bodies are
 * empty.
 */
using UnityEngine;

public class GameManagerLv1 : MonoBehaviour
{
    public GameObject[] KhoaiTay;

    public GameObject BonNuoc;
    void Start()
    {
       
    }

    void Update()
    {
       
    }
}
