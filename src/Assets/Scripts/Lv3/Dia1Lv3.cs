/*
 * Component with no fields and empty Start and Update methods.
 */
using UnityEngine;

public class Dia1Lv3 : MonoBehaviour {
	

	
	void Start () {
		
	}
	
	
	void Update () {
	
	}
}
