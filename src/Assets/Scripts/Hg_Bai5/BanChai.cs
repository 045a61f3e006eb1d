/*
 * Lets the player drag this object with the mouse over four sprites. Each trigger contact with an
 * object carrying a sprite's tag fades that sprite by 0.2 alpha, and the sprite is finished once
 * its alpha drops below zero. A press starts the drag and hides child 0; a release tweens the
 * object back to its start, and the tween's completion shows child 0 again unless a sprite was
 * just finished.
 */
using UnityEngine;

public class BanChai : MonoBehaviour {


	/// <summary>
	/// True only between OnMouseDown and OnMouseUp; Update moves the object only while it is set.
	/// </summary>
	bool check;
	/// <summary>
	/// Whether VisibleTay may show child 0 again; a finish clears it and the next press sets it
	/// back.
	/// </summary>
	bool check1;
	Vector3 posStart;
	int index ;

	public GameObject CuKhoaiTrongBon1;
	public GameObject CuKhoaiTrongBon2;
	public GameObject CuKhoaiTrongBon3;
	public GameObject CuKhoaiTrongBon4;
	public GameObject effect;
	public AudioClip[] audioClip;
	public AudioClip audioClip1;
	/// <summary>
	/// Passed to ScreenToWorldPoint as z, so it is how far in front of the camera the dragged
	/// object is placed.
	/// </summary>
	private float distance = 10.0f;
	// Use this for initialization
	void Start () {
		check = false;
		check1 = true;
		posStart=transform.position;
		index=0;

	}
	
	// Update is called once per frame
	void Update () {
	
		if (check) {
			Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y,distance);

			// Convert it to world points
			Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			transform.position = objPosition;
			
		}
	}
	
	void OnMouseDown()
	{
		check1=true;
		transform.GetChild(0).gameObject.SetActive(false);
		check=true;
	}
	void OnMouseUp()
	{
		check=false;
        // iTween delivers oncomplete as a message by name to this object, so VisibleTay must keep
        // its name.
        iTween.MoveTo(gameObject, iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "VisibleTay"));
	}
	public void VisibleTay()
	{
		
		if(check1)
		{
			transform.GetChild(0).gameObject.SetActive(true);

		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		// The bare tag maps to CuKhoaiTrongBon1, and the other three tags map to their numbered
		// sprites with identical steps. Every contact plays audioClip1, and a finishing contact
		// then plays a second clip on the same effect source, which replaces the first.
		if(col.gameObject.tag == "CuKhoaiTrongBon"){
			AudioManager.audioManager.PlaySingle(audioClip1);
            Color col2 = CuKhoaiTrongBon1.GetComponent<SpriteRenderer>().color;
            col2.a -= 0.2f;
            CuKhoaiTrongBon1.GetComponent<SpriteRenderer>().color = col2;
            // Starting from alpha 1, five contacts bring it to about 0. The test needs strictly
            // below 0, so float rounding decides whether the fifth or the sixth contact finishes
            // the sprite.
            if (col2.a < 0)
            {
				// Random.Range with ints excludes the upper bound, so indices 0 to 4 are picked
				// and audioClip needs at least five entries.
				AudioManager.audioManager.PlaySingle(audioClip[Random.Range(0,5)]);
				transform.GetChild(0).gameObject.SetActive(false);
				check1 = false;
				// Flips this object's collider rather than setting it; nothing in this class turns
				// it back.
				transform.GetComponent<PolygonCollider2D>().enabled = !transform.GetComponent<PolygonCollider2D>().enabled;
				CuKhoaiTrongBon1.GetComponent<Animator>().enabled = true;
				// The clone overwrites the effect field, so each later finish copies the previous
				// clone instead of the original reference.
				effect = Instantiate(effect, CuKhoaiTrongBon1.transform.position , Quaternion.identity) as GameObject;
            }
        }
		if(col.gameObject.tag == "CuKhoaiTrongBon2"){
			AudioManager.audioManager.PlaySingle(audioClip1);
            Color col1 = CuKhoaiTrongBon2.GetComponent<SpriteRenderer>().color;
            col1.a -= 0.2f;
            CuKhoaiTrongBon2.GetComponent<SpriteRenderer>().color = col1;
            if (col1.a < 0)
            {
				AudioManager.audioManager.PlaySingle(audioClip[Random.Range(0,5)]);
				transform.GetChild(0).gameObject.SetActive(false);
				check1 = false;
				transform.GetComponent<PolygonCollider2D>().enabled = !transform.GetComponent<PolygonCollider2D>().enabled;
				CuKhoaiTrongBon2.GetComponent<Animator>().enabled = true;
				effect = Instantiate(effect, CuKhoaiTrongBon2.transform.position , Quaternion.identity) as GameObject;
            }
        }
		if(col.gameObject.tag == "CuKhoaiTrongBon3"){
			AudioManager.audioManager.PlaySingle(audioClip1);
            Color col1 = CuKhoaiTrongBon3.GetComponent<SpriteRenderer>().color;
            col1.a -= 0.2f;
            CuKhoaiTrongBon3.GetComponent<SpriteRenderer>().color = col1;
            if (col1.a < 0)
            {
				AudioManager.audioManager.PlaySingle(audioClip[Random.Range(0,5)]);
				transform.GetChild(0).gameObject.SetActive(false);
				check1 = false;
				transform.GetComponent<PolygonCollider2D>().enabled = !transform.GetComponent<PolygonCollider2D>().enabled;
				CuKhoaiTrongBon3.GetComponent<Animator>().enabled = true;
				effect = Instantiate(effect, CuKhoaiTrongBon3.transform.position , Quaternion.identity) as GameObject;
            }
        }
		if(col.gameObject.tag == "CuKhoaiTrongBon4"){
			AudioManager.audioManager.PlaySingle(audioClip1);
            Color col1 = CuKhoaiTrongBon4.GetComponent<SpriteRenderer>().color;
            col1.a -= 0.2f;
            CuKhoaiTrongBon4.GetComponent<SpriteRenderer>().color = col1;
            if (col1.a < 0)
            {
				AudioManager.audioManager.PlaySingle(audioClip[Random.Range(0,5)]);
				transform.GetChild(0).gameObject.SetActive(false);
				check1 = false;
				transform.GetComponent<PolygonCollider2D>().enabled = !transform.GetComponent<PolygonCollider2D>().enabled;
				CuKhoaiTrongBon4.GetComponent<Animator>().enabled = true;
				effect = Instantiate(effect, CuKhoaiTrongBon4.transform.position , Quaternion.identity) as GameObject;
            }
        }
	}
}
