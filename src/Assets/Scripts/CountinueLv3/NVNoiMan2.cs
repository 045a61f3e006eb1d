/*
 * Holds the single character whose talk animation other scripts play through NhanVatKhen. In
 * Start, the first instance claims the static nvNoiLv2. Any later instance removes this component
 * instead. NhanVatKhen fires "TrangThaiNoi", waits pTime seconds, fires "TrangThai" and activates
 * pMuiTen. Callers start it with their own StartCoroutine, so that caller owns the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NVNoiMan2 : MonoBehaviour
{

    public static NVNoiMan2 nvNoiLv2;
    // Use this for initialization
    void Start()
    {
        if (nvNoiLv2 != null)
        {
            Destroy(this);
        }
        else
        {
            nvNoiLv2 = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public IEnumerator NhanVatKhen(GameObject pMuiTen, float pTime)
    {
        GetComponent<Animator>().SetTrigger("TrangThaiNoi");
        yield return new WaitForSeconds(pTime);
        GetComponent<Animator>().SetTrigger("TrangThai");
        pMuiTen.SetActive(true);
    }

}
