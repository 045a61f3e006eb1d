/*
 * Lets the player drag this piece with the mouse onto an object tagged LoThan. OnMouseDown records
 * the start position, hides child 0, shows banTayNext and enables loNuong's BoxCollider2D. Update
 * then keeps the piece under the pointer. OnMouseUp reverses those steps and tweens the piece
 * back, and VisibleTay restores child 0 when that tween ends.
 */
using UnityEngine;

public class DragMiengGa : MonoBehaviour {
	public int indexMiengGa;

	Vector3 posStart; 

	private bool check;

	public GameObject banTayNext;

	public GameObject loNuong;

	public GameObject[] miengGaTrenLoThan;


	public AudioClip audioClip;
	public static int index;

	public GameObject banTayChiDia1;

	private float distance = 10f;

    // Use this for initialization
    void Start () {
		index = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (check)
		{
			// The z here sets how far in front of the camera ScreenToWorldPoint places the point:
			// 10 units.
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
			Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
			transform.position = objPos;
		}

	}
	private void OnMouseDown()
	{
		
		check = true;
		posStart = transform.position;
		transform.GetChild(0).gameObject.SetActive(false);
		banTayNext.SetActive(true);
		loNuong.GetComponent<BoxCollider2D>().enabled = true;
	}
	private void OnMouseUp()
	{
		banTayNext.SetActive(false);
		loNuong.GetComponent<BoxCollider2D>().enabled = false;
		check = false;
		iTween.MoveTo(transform.gameObject,
									   iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
	}
	public void VisibleTay()
	{
		transform.GetChild(0).gameObject.SetActive(true);
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		
		if (col.gameObject.tag == "LoThan")
		{
			// index is static, so hits from every DragMiengGa add up, and the eighth hides
			// banTayChiDia1.
			index++;
			AudioManager.audioManager.PlaySingle(audioClip);
			for (int i=0; i<8;i++)
            {
				// Only an indexMiengGa from 0 to 7 swaps the piece for its entry in
				// miengGaTrenLoThan.
				if(indexMiengGa == i)
                {
					
					transform.gameObject.SetActive(false);
					miengGaTrenLoThan[i].SetActive(true);
					banTayNext.SetActive(false);
					loNuong.GetComponent<BoxCollider2D>().enabled = false;
				}
            }
			if(index == 8)
            {
				banTayChiDia1.SetActive(false);
            }
			Debug.Log(index);
		}

		
	}
}
