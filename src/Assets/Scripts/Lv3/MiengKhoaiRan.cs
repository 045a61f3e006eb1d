/*
 * Follows the same fade-and-drop pattern as MiengGaRan. After its alpha falls below zero, the
 * first child appears and indexMiengGa advances. Dropping it on ChiecDia2 shows miengKhoaiTrenDia4
 * at that index and increments ManagerLv3.index1.
 */
using UnityEngine;

public class MiengKhoaiRan : MonoBehaviour {
	private bool check;

	public GameObject[] miengKhoaiTrenDia4;

	public GameObject[] miengKhoaiTrenDia1;

	public GameObject bantayChiDia4;

	public int indexMiengGa;

	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
		check = true;
	}
	
	// Update is called once per frame
	void Update () {
		Color c = GetComponent<SpriteRenderer>().color;
		c.a -= 0.005f;
		GetComponent<SpriteRenderer>().color = c;
		if (check && c.a < 0)
		{
			transform.GetChild(0).gameObject.SetActive(true);
			check = false;
			// A drop that happens before the fade ends uses the index before this increment.
			indexMiengGa++;
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{

		if (col.gameObject.tag == "ChiecDia2")
		{
			AudioManager.audioManager.PlaySingle(audioClip);
			transform.gameObject.SetActive(false);
			miengKhoaiTrenDia4[indexMiengGa].SetActive(true);
			bantayChiDia4.SetActive(false);
			ManagerLv3.index1++;
			
		}

	}
}
