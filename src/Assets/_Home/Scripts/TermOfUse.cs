/*
 * Hides its own object when ClosePopup is called.
 */
using UnityEngine;

public class TermOfUse : MonoBehaviour {

	public void ClosePopup () {
		gameObject.SetActive (false);
	}
}
