/*
 * Sets the main camera's aspect, makes every UI raycaster found at start blocked by both 2D and 3D
 * objects, and shows or hides the ad banner according to EnableBanner. After that, each Escape
 * press closes the first open popup it finds, or toggles the quit dialog if none is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour {
	public GameObject DialogQuit;
	UnityEngine.UI.GraphicRaycaster[] gr;
	public bool EnableBanner = false;

	void Start () {
		GameObject.Find ("Main Camera").GetComponent<Camera> ().aspect = 1.6666666f;
		gr = GameObject.FindObjectsOfType (typeof(GraphicRaycaster)) as GraphicRaycaster[];
		if (gr != null) {
			foreach (GraphicRaycaster all in gr) {
				all.blockingObjects = GraphicRaycaster.BlockingObjects.All;
			}
		}

		if(EnableBanner==true){
			MyAdsManager.ShowBanner ();
		}else{
			MyAdsManager.HideBanner ();
		}
	}

	// Update is called once per frame
	void Update () {
		// Popups are checked in a fixed order: TermOfUse2, then TermOfUse1, then xmlTems. Each
		// return means one press closes at most one popup. GameObject.Find only sees active
		// objects, so an inactive popup is skipped.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (GameObject.Find ("TermOfUse2") != null) {
				if (GameObject.Find ("TermOfUse2").activeSelf) {
					GameObject.Find ("TermOfUse2").GetComponent<TermOfUse> ().ClosePopup ();
					return;
				}
			}
			if (GameObject.Find ("TermOfUse1") != null) {
				if (GameObject.Find ("TermOfUse1").activeSelf) {
					GameObject.Find ("TermOfUse1").GetComponent<TermOfUse> ().ClosePopup ();
					return;
				}
			}
			if (GameObject.Find ("xmlTems") != null) {
				if (GameObject.Find ("xmlTems").activeSelf ) {
					GameObject.Find ("xmlTems").SetActive (false);
					return;
				}
			}
			if(this.DialogQuit != null)
			{
				showQuitDialog();
			}
		}
	}

	public void showQuitDialog()
	{
		// The second call undoes the first. Opening the dialog pauses audio and freezes time, and
		// closing it resumes both. The banner is hidden or restored only when EnableBanner is set.
		if(this.DialogQuit.activeInHierarchy == false) // is hidden
		{

			AudioListener.pause = true;
			Time.timeScale = 0;
			if(EnableBanner==true) MyAdsManager.HideBanner();
			this.DialogQuit.SetActive(true);
		}
		else
		{
			AudioListener.pause = false;
			Time.timeScale = 1;
            if (EnableBanner==true) MyAdsManager.ShowBanner();
            this.DialogQuit.SetActive(false);
        }
	}
}
