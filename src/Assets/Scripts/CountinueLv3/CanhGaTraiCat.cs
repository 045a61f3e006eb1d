/*
 * When this object touches something tagged "DiaLv2", it plays a sound, shows the piece in miengGa
 * chosen by indexMiengGa, hides itself and banTayChiDia, and shows banTayNext.
 */
using UnityEngine;

public class CanhGaTraiCat : MonoBehaviour
{
    public int indexMiengGa;
    public GameObject[] miengGa;
    public GameObject banTayNext;
    public GameObject banTayChiDia;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "DiaLv2")
        {
            AudioManager.audioManager.PlaySingle(audioClip);
            // Only the pass where i equals indexMiengGa does anything, so an index outside 0–11
            // plays the sound and changes nothing else.
            for(int i=0;i<12;i++)
            {
                if(indexMiengGa==i)
                {
                    miengGa[i].SetActive(true);
                    gameObject.SetActive(false);
                    banTayChiDia.SetActive(false);
                    banTayNext.SetActive(true);
                }
            }

        }
    }
}
