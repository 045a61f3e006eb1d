/*
 * The sprite fades out each frame, and once alpha drops below zero the first child appears and
 * indexMiengGa rises by one. When the piece is dropped on Dia3Lv3, it hides itself, shows that
 * index in miengGaTrenDia3 and counts toward ManagerLv3.index. The eighth drop also swaps boxChe
 * for banTayMiengKhoai.
 */
using UnityEngine;

public class MiengGaRan : MonoBehaviour {

	public GameObject[] miengGaTrenDia3;
	private bool check;
	public int indexMiengGa;
	public GameObject bantayChiDia3;
	public GameObject[] miengGaTrenDia1;
	public AudioClip audioClip;
	public GameObject boxChe;

	public GameObject banTayMiengKhoai;

	// Use this for initialization
	void Start () {
		check = true;
	}
	
	// Update is called once per frame
	void Update () {
		Color c = GetComponent<SpriteRenderer>().color;
		// The decrement is applied per frame, not per second. Starting from alpha 1, it goes
		// negative after about 201 frames.
		c.a -= 0.005f;
		GetComponent<SpriteRenderer>().color = c;
		if (check &&c.a<0)
		{
			transform.GetChild(0).gameObject.SetActive(true);
			check = false;
			indexMiengGa++;
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		
		if(col.gameObject.tag == "Dia3Lv3")
        {
			AudioManager.audioManager.PlaySingle(audioClip);
			ManagerLv3.index++;
			transform.gameObject.SetActive(false);
			miengGaTrenDia3[indexMiengGa].SetActive(true);
			bantayChiDia3.SetActive(false);
			if(ManagerLv3.index == 8)
            {
				boxChe.SetActive(false);
				banTayMiengKhoai.SetActive(true);
			}
        }
		
	}
	
}
