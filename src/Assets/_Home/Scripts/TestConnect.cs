/*
 * Requests LinkServer once at Start and sets Connected only when the reply has no error;
 * InternetConnect separately checks device reachability.
 */
using UnityEngine;
using System.Collections;

public class TestConnect : MonoBehaviour {

	public string LinkServer;
	public bool Connected;

	void Start () {
		WWW www = new WWW (LinkServer);
		StartCoroutine (WaitForRequest (www));
	}

	IEnumerator WaitForRequest (WWW www)
	{
		yield return www;
		if (www.error == null) {
			Connected = true;
		}
	}

	public bool InternetConnect ()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
