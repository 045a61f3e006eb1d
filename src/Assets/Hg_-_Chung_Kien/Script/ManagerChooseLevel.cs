/*
 * Unlocks level-select buttons when the scene starts, from saved progress. Each of levels 2 to 5
 * has its own PlayerPrefs key, and its button becomes interactable only when that key holds that
 * level's number.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerChooseLevel : MonoBehaviour {
	public GameObject panel2;
	public GameObject panel3;
	public GameObject panel4;
	public GameObject panel5;
	public Button btn2;
	public Button btn3;
	public Button btn4;
	public Button btn5;
	// Use this for initialization
	void Start ()
	{
		// GetInt returns 0 for a missing key, so a level never saved stays locked. This code only
		// ever unlocks buttons and never locks them again.
		if (PlayerPrefs.GetInt ("Level2") == 2) {
			btn2.GetComponent<Button> ().interactable = true;
		}
		if (PlayerPrefs.GetInt ("Level3") == 3) {
			btn3.GetComponent<Button> ().interactable = true;
		}
		if (PlayerPrefs.GetInt ("Level4") == 4) {
			btn4.GetComponent<Button> ().interactable = true;
		}
		if (PlayerPrefs.GetInt ("Level5") == 5) {
			btn5.GetComponent<Button> ().interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
