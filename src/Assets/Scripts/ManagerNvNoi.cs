/*
 * Keeps one shared instance in the static nvNoi so other scripts can start its coroutines. Each
 * coroutine plays a talk animation and one audio clip, waits a fixed time, sets the Animator back
 * to its normal trigger and then shows one arrow object. The six coroutines differ only in clip,
 * wait (1, 2 or 3 seconds) and which MuiTen object they reveal. Because they yield, a caller must
 * run them with StartCoroutine rather than calling them directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ManagerNvNoi : MonoBehaviour
{
    public GameObject MuiTen;
    public GameObject MuiTen1;
    public GameObject MuiTen2;
    public GameObject MuiTen3;
    public GameObject MuiTen4;
    public GameObject MuiTen5;
    /// <summary>
    /// Set by the first instance whose Start runs; a later instance removes only its own component,
    /// leaving its GameObject in place.
    /// </summary>
    public static ManagerNvNoi nvNoi;
    public AudioClip audioClip0;
    public AudioClip audioclip1;
    public AudioClip audioClip2;
    public AudioClip audioClip3;
    public AudioClip audioClip4;
    public AudioClip audioClip5;
   
    private void Start() {
        if(nvNoi!=null)
        {
            Destroy(this);
        }
        else
        {
            nvNoi=this;
        }
    }

    private void Update() {
        
    }

    public IEnumerator delay()
    {
        GetComponent<Animator>().SetTrigger("TrangThaiNoi");
        AudioManager.audioManager.PlaySingle(audioClip0);
        // The arrow is revealed only after this wait; if the coroutine is stopped earlier, the
        // Animator stays on TrangThaiNoi and the arrow stays hidden.
        yield return new WaitForSeconds(2f);   
        GetComponent<Animator>().SetTrigger("TrangThai");
        MuiTen.SetActive(true);
    }
    public IEnumerator delayb2()
    {

        GetComponent<Animator>().SetTrigger("TrangThaiNoi");
        AudioManager.audioManager.PlaySingle(audioclip1);
        yield return new WaitForSeconds(1f);   
        GetComponent<Animator>().SetTrigger("TrangThai");
        MuiTen1.SetActive(true);
    }
    public IEnumerator delayb3()
    {
        GetComponent<Animator>().SetTrigger("TrangThaiNoi");
        AudioManager.audioManager.PlaySingle(audioClip2);
        yield return new WaitForSeconds(1f);   
        GetComponent<Animator>().SetTrigger("TrangThai");
        MuiTen2.SetActive(true);
    }
    public IEnumerator NoiCaChua()
    {
        GetComponent<Animator>().SetTrigger("TrangThaiNoi");
        AudioManager.audioManager.PlaySingle(audioClip3);
        yield return new WaitForSeconds(1f);   
        GetComponent<Animator>().SetTrigger("TrangThai");
        MuiTen3.SetActive(true);
    }
    public IEnumerator TronTatCa()
    {
        GetComponent<Animator>().SetTrigger("TrangThaiNoi");
        AudioManager.audioManager.PlaySingle(audioClip4);
        yield return new WaitForSeconds(3f);   
        GetComponent<Animator>().SetTrigger("TrangThai");
        MuiTen4.SetActive(true);
    }
    public IEnumerator KhenNuocCaChuaDep()
    {
        GetComponent<Animator>().SetTrigger("TrangThaiNoi");
        AudioManager.audioManager.PlaySingle(audioClip5);
        yield return new WaitForSeconds(2f);   
        GetComponent<Animator>().SetTrigger("TrangThai");
        MuiTen5.SetActive(true);
    }
}
