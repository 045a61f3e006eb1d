/*
 * Gives the same drag-and-return behaviour as the fruit plate, but for a single tissue. Pressing
 * hides child 0, spawns khanGiayPref at the box and shows banTayNext, and Update keeps the copy
 * under the pointer. Releasing hides banTayNext, tweens the tissue back over 0.5 seconds, destroys
 * it and shows child 0 again. Nv1 clears check2 through the static hg when the tissue touches it,
 * which stops both the follow and the return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HopGiay : MonoBehaviour
{
    public bool check2;
    bool check = false;
    public GameObject khanGiay;
    public GameObject khanGiayPref;

    Vector3 posStart;
    public GameObject banTayNext;
    public static HopGiay hg;
    float distance = 10f;
    // Start is called before the first frame update
    void Start()
    {
        check2 = true;
        if (hg != null)
        {
            Destroy(this);
        }
        else
        {
            hg = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Unlike the fruit plate, nothing in this class sets check2 back to true after Start, so
        // once Nv1 clears it the box stays inert unless another script sets it.
        if (this.transform.GetChild(0).gameObject.activeSelf == true)
        {
            GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {

            GetComponent<CircleCollider2D>().enabled = false;
        }

        if (check2 && check == true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);

            Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
            // After Destroy, Unity treats khanGiay as null, so the move is skipped then.
            if (khanGiay != null)
            {
                khanGiay.transform.position = objectPos;
            }
            GetComponent<CircleCollider2D>().enabled = true;
        }
    }

    private void OnMouseDown()
    {
        if (check2)
        {
            check = true;
            posStart = transform.position;
            this.transform.GetChild(0).gameObject.SetActive(false);
            khanGiay = Instantiate(khanGiayPref, transform.position, Quaternion.identity) as GameObject;
            banTayNext.SetActive(true);
        }
    }

    private void OnMouseUp()
    {
        check = false;
        if (check2)
        {
            StartCoroutine(DelayTime());
            banTayNext.SetActive(false);
        }
    }

    IEnumerator DelayTime()
    {
        iTween.MoveTo(khanGiay, iTween.Hash("position", posStart, "time",
        0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        Destroy(khanGiay);

        this.transform.GetChild(0).gameObject.SetActive(true);
    }
}
