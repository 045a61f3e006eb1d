/*
 * Drags this object with the mouse and tweens it back to its Start position on release. The guide
 * object BanTayChiDan is hidden on press. After the return it is shown again only if
 * BanTayChiDanExit is inactive.
 */
using UnityEngine;

public class Dragable1 : MonoBehaviour
{
    bool check = false;

    private Vector3 posStart;

    void Start()
    {
        posStart = transform.position;
    }
    float distance = 10f;
    public GameObject BanTayChiDan;
    public GameObject BanTayChiDanExit;
    void Update()
    {
        if (check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
            Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);

            transform.position = objectPos;
        }
    }

    private void OnMouseDown()
    {
        check = true;
        BanTayChiDan.SetActive(false);
        
    }

    private void OnMouseUp()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
        check = false;

    }
    public void VisibleTay()
    {
        // Once BanTayChiDanExit is active, the return tween no longer restores either the guide or
        // child 0.
        if (BanTayChiDanExit.activeSelf == false)
        {
            BanTayChiDan.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(true);
        }

    }
}
