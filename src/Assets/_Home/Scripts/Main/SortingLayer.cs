/*
 * In Awake, optionally sets the renderer's sorting order to layer and schedules the whole object's
 * destruction after timeLife seconds. Flags changed after Awake have no effect.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {

	public bool IsSortLayer=false;
	public bool IsDestroy = false;
	public int layer;
	public float timeLife;

	void Awake () {
		if (IsSortLayer == true) {
			GetComponent<Renderer> ().sortingOrder = layer;
		}
	
		if (IsDestroy == true) {
			Invoke ("Kill", timeLife);
		}
	}

	void Kill () {
		Destroy (this.gameObject);
	}
	
	void Start () {
		
	}
	void Update () {
		
	}
}
