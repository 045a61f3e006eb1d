/*
 * Provides the shared click-and-drag behaviour used by other scripts on the same object. Pressing
 * hides the hint child and shows banTayNext; Update then follows the cursor; releasing tweens the
 * object back to where the press began and restores the hint through VisibleTay. Other scripts set
 * check2 to false to take control, and that makes every part of the drag stop.
 */
using UnityEngine;

public class Dragable : MonoBehaviour
{
    private float distance = 10;
    private bool check;
    Vector3 posStart;
    public GameObject banTayNext;
    /// <summary>
    /// check2 is public so triggers on the same object can lock dragging. It starts true in Start.
    /// </summary>
    public bool check2;
    // Use this for initialization
    void Start()
    {
        check2 = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The collider follows child 0 every frame: it is off whenever the hint is hidden, except
        // during a drag.
        if (transform.GetChild(0).gameObject.activeSelf == true)
        {
            transform.GetComponent<CircleCollider2D>().enabled = true;

        }
        else
        {
            transform.GetComponent<CircleCollider2D>().enabled = false;
        }
        if (check2 && check)
        {
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objtMouse = Camera.main.ScreenToWorldPoint(mousePosition);

            transform.position = objtMouse;

            // This re-enables the collider each frame while dragging, overriding the branch above,
            // since child 0 is hidden from the pickup on. Without it, triggers could not fire.
            GetComponent<CircleCollider2D>().enabled = true;
        }

    }
    void OnMouseDown()
    {
        if (check2)
        {
            check = true;
            // posStart is where OnMouseUp returns the object, 0.5 s after release.
            posStart = transform.position;
            transform.GetChild(0).gameObject.SetActive(false);
            banTayNext.SetActive(true);
        }
    }
    void OnMouseUp()
    {
        if (check2)
        {
            check = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f,
                "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
            banTayNext.SetActive(false);
        }
    }
    public void VisibleTay()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
