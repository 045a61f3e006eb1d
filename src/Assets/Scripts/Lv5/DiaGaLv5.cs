/*
 * Acts as a source the player drags copies from. A press instantiates a random one of three
 * prefabs here, Update moves it with the pointer while check2 and check are both true, and a
 * release tweens it back to this object and destroys it. The static dg5 keeps the first instance
 * whose Start ran. While dragging, each tayChiNv whose matching khungNv is active is shown, then
 * hidden again on release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiaGaLv5 : MonoBehaviour {
	

	public GameObject[] miengGa;
	public GameObject[] miengGaPreb; //prefabs



	private bool check;  //check bat danh vao 
	Vector3 posStart; //vi tri ban dau cua ooj mis
	public bool check2;
	public int indexRand;


	public GameObject tayChiNv1;
	public GameObject tayChiNv2;
	public GameObject tayChiNv3;

	public GameObject khungNv1;
	public GameObject khungNv2;
	public GameObject khungNv3;

	public static DiaGaLv5 dg5;
	public AudioClip audioClip;

	private float distance = 10f;

	// Use this for initialization
	void Start()
	{
		if (dg5 != null)
		{
			// Destroy(this) removes only this component, leaving the GameObject.
			Destroy(this);
		}
		else
		{
			dg5 = this;
		}


		check2 = true;
		
		AudioManager.audioManager.PlaySingle(audioClip);
	}

	// Update is called once per frame
	void Update()
	{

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
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
			Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
			miengGa[indexRand].transform.position = objPos;
			// Child 0 is hidden during a drag, so this keeps the collider on despite the check
			// above.
			transform.GetComponent<CircleCollider2D>().enabled = true;
		}
	}

	private void OnMouseDown()
	{
		if (check2)
		{
			// The int overload excludes the max, so indexRand is 0, 1 or 2.
			indexRand = Random.Range(0, 3);
			check = true;
			posStart = transform.position;
			transform.GetChild(0).gameObject.SetActive(false); //banTay
			 
			miengGa[indexRand] = Instantiate(miengGaPreb[indexRand], transform.position, Quaternion.identity) as GameObject;

            if (khungNv1.activeSelf)
			{
				tayChiNv1.SetActive(true);
			}
			if(khungNv2.activeSelf)
            {
				tayChiNv2.SetActive(true);
			}
			if(khungNv3.activeSelf)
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
			if (khungNv1.activeSelf)
			{
				tayChiNv1.SetActive(false);
			}
			if (khungNv2.activeSelf)
			{
				tayChiNv2.SetActive(false);
			}
			if (khungNv3.activeSelf)
			{
				tayChiNv3.SetActive(false);
			}
		}
	}
	IEnumerator DelayTime()
	{

		iTween.MoveTo(miengGa[indexRand],
									   iTween.Hash("position", posStart, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		Destroy(miengGa[indexRand]);
		// Child 0 reappearing lets Update turn the CircleCollider2D back on.
		transform.GetChild(0).gameObject.SetActive(true);

	}
}
