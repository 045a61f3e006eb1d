/*
 * Lets the player drag a fruit out of this plate. Pressing hides child 0 and spawns the prebHoaQua
 * prefab picked by KhungNghi.randItem, Update keeps that copy under the pointer while the button
 * is held, and releasing tweens it back and destroys it before child 0 reappears. The static dhq
 * exposes this plate and its spawned fruit to Nv1, which clears check2 on contact so the release
 * skips the return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiaHoaQua : MonoBehaviour
{
    public GameObject[] hoaQua;
    public GameObject[] prebHoaQua;
    bool check = false;

    public GameObject tayChiNv1;
    public GameObject tayChiNv2;
    public GameObject tayChiNv3;
    public GameObject khungNv1;
    public GameObject khungNv2;
    public GameObject khungNv3;
    Vector3 posStart;
    /// <summary>
    /// Only the first instance to run Start is stored here; a later one removes its own component.
    /// </summary>
    public static DiaHoaQua dhq;
    public bool check2;
    /// <summary>
    /// Depth passed to ScreenToWorldPoint, so the dragged fruit sits 10 units in front of the
    /// camera.
    /// </summary>
    float distance = 10f;
    void Start()
    {
        if (dhq != null)
        {
            Destroy(this);
        }
        else
        {
            dhq = this;
        }
        check2 = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (this.transform.GetChild(0).gameObject.activeSelf == true)
        {
            GetComponent<CircleCollider2D>().enabled = true;
            // Re-arms dragging whenever child 0 is shown, undoing the false that Nv1 writes on
            // contact.
            check2 = true;
        }
        else
        {
            GetComponent<CircleCollider2D>().enabled = false;
        }

        if (check2 && check == true)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);

            Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
            // randItem is read as 1-based: a value of 2 moves element 1.
            hoaQua[KhungNghi.randItem - 1].transform.position = objectPos;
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
            // The slot now holds the live copy, not a prefab, and Nv1 reads the same slot, so
            // randItem must stay unchanged until the copy is gone.
            hoaQua[KhungNghi.randItem - 1] = Instantiate(prebHoaQua[KhungNghi.randItem - 1], transform.position, Quaternion.identity) as GameObject;

            if (khungNv1.activeSelf == true)
            {
                tayChiNv1.SetActive(true);
            }

            if (khungNv2.activeSelf == true)
            {
                tayChiNv2.SetActive(true);
            }

            if (khungNv3.activeSelf == true)
            {
                tayChiNv3.SetActive(true);
            }
        }
    }

    private void OnMouseUp()
    {
        check = false;
        if (check2)
        {
            StartCoroutine(DelayTime());

            if (khungNv1.activeSelf == true)
            {

                tayChiNv1.SetActive(false);
            }

            if (khungNv2.activeSelf == true)
            {
                tayChiNv2.SetActive(false);
            }

            if (khungNv3.activeSelf == true)
            {
                tayChiNv3.SetActive(false);
            }
        }
    }

    IEnumerator DelayTime()
    {
        iTween.MoveTo(hoaQua[KhungNghi.randItem - 1], iTween.Hash("position", posStart, "time",
    0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        Destroy(hoaQua[KhungNghi.randItem - 1]);

        this.transform.GetChild(0).gameObject.SetActive(true);
    }
}
