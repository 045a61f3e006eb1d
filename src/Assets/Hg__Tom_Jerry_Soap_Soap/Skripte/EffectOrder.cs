using UnityEngine;

public class EffectOrder : MonoBehaviour {
	
	

	// Use this for initialization
	void Start () {
		// Order 40 draws this above sprites with lower order in the same sorting layer.
		GetComponent<Renderer> ().sortingOrder = 40;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
