/*
 * Lets the object be dragged with the mouse while check2 is true and sends it back to its start
 * point on release. Its first child serves as an idle marker whose visibility also switches the
 * collider on and off.
 */
using UnityEngine;

public class DragBatXanh : MonoBehaviour {

	
	private bool check;
	Vector3 posStart;
	public GameObject banTayNext;
	public bool check2;

	private float distance = 10f;

    // Use this for initialization
    void Start () {
		check2 = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.GetChild(0).gameObject.activeSelf)
        {
			transform.GetComponent<CircleCollider2D>().enabled = true;
		}
        else
        {
			transform.GetComponent<CircleCollider2D>().enabled = false;
		}


		if (check2 && check)
		{
			Vector3 mousePos = new Vector3(Input.mousePosition.x , Input.mousePosition.y, distance);
			Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
			transform.position = objPos;
			// OnMouseDown hides child 0, so the block above would switch the collider off. This
			// line turns it back on so triggers still fire while dragging.
			transform.GetComponent<CircleCollider2D>().enabled = true;
		}
		
	}

	private void OnMouseDown()
	{
        if (check2)
        {
			check = true;
			posStart = transform.position;
			transform.GetChild(0).gameObject.SetActive(false);
			transform.localScale = new Vector2(1f, 1f);
			banTayNext.SetActive(true);
		}
	}
	private void OnMouseUp()
	{
		if (check2)
		{
			check = false;
			iTween.MoveTo(transform.gameObject,
											   iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
			banTayNext.SetActive(false);

		}
	}
	/// <summary>
	/// iTween calls this when the return tween completes. It restores the half scale and child 0,
	/// which re-enables the collider so the object can be grabbed again.
	/// </summary>
	public void VisibleTay()
	{
		transform.localScale = new Vector2(0.5f, 0.5f);
		transform.GetChild(0).gameObject.SetActive(true);
	}

}
