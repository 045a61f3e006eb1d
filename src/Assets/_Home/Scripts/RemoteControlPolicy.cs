/*
 * Shows or hides the privacy button and the policy popup from the flags that LoadRemotePolicy
 * parsed, found through the GameObject named LoadAdsApp. Awake applies both flags once. Update
 * keeps the button in line with its flag and the connection state every frame, so a late server
 * response still changes the button, while the popup keeps its Awake state.
 */
using UnityEngine;

public class RemoteControlPolicy : MonoBehaviour {

	LoadRemotePolicy RemoteCtrl;
	TestConnect TestConnect;
	public GameObject BtPrivacy;
	public GameObject PopUpPolicy_destroy;
	public GameObject PopUpPolicy2_dontDestroy;

	// Use this for initialization
	void Awake () {
		if (GameObject.Find ("LoadAdsApp") != null) {
			RemoteCtrl = GameObject.Find ("LoadAdsApp").GetComponent<LoadRemotePolicy> ();
			TestConnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
		} else {
			BtPrivacy.SetActive (false);
			// Disabling stops Update, which would otherwise use the null TestConnect and
			// RemoteCtrl.
			enabled = false;
			return;
		}
		if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off) {
			BtPrivacy.SetActive (false);
		} else {
			BtPrivacy.SetActive (true);
		}

		if (RemoteCtrl.PolicyShow == LoadRemotePolicy.PolicyControl.Off) {
			if (PopUpPolicy_destroy != null) {
				PopUpPolicy_destroy.SetActive (false);
			}
		} else {
			if (PopUpPolicy_destroy != null) {
				PopUpPolicy_destroy.SetActive (true);
			}
		}
	}

	void Start () {}

	void ShowPopup(){
		PopUpPolicy2_dontDestroy.SetActive (true);
	}

	void Update () {
		// Hiding on a lost connection comes first; when connected, the two later checks force the
		// button to match the flag.
		if (!TestConnect.InternetConnect () || !TestConnect.Connected) {
			if (BtPrivacy.activeInHierarchy) {
				BtPrivacy.SetActive (false);
			}
		}
		if (TestConnect.Connected && (RemoteCtrl.BtPrivacyShow==LoadRemotePolicy.ParentsControl.On) && (!BtPrivacy.activeInHierarchy)) {
			BtPrivacy.SetActive (true);
		}
		if (TestConnect.Connected && (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off) && (BtPrivacy.activeInHierarchy)) {
			BtPrivacy.SetActive (false);
		}
	}
}
