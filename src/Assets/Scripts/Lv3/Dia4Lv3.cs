using UnityEngine;

public class Dia4Lv3 : MonoBehaviour {
	
	public static bool check;

	// Use this for initialization
	void Start () {
		check = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.GetChild(0).gameObject.activeSelf) {
			transform.GetComponent<CircleCollider2D>().enabled = true;
		} else {
			transform.GetComponent<CircleCollider2D>().enabled = false;
		}
		for (int i = 1; i < 9; i++) {
			if (transform.GetChild(i).gameObject.activeSelf) {
				
				check = true;
			}
		}
	}
	
}
