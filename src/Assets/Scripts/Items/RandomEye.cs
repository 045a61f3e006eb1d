using UnityEngine;
using System.Collections;

public class RandomEye : MonoBehaviour {

	float timmer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		timmer -= Time.deltaTime;
		
		if (timmer < 0) { 
			StartCoroutine(Delay());
			timmer = Random.Range(1,5);
		}
	}
	
	IEnumerator Delay(){
		transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		transform.GetChild (0).gameObject.SetActive (false);
	}
}
