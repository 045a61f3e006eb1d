/*
 * Fetches two remote text configs and spreads their values over this object and two components on
 * the GameObject named LoadAdsApp. Start requests LinkServer at once and LinkServerForEnd three
 * seconds later, whether or not the first request has returned. Each response is a |-separated
 * list of key=value fields read by position. The object survives scene loads, and
 * RemoteControlPolicy reads its two flags.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoadRemotePolicy : MonoBehaviour
{
	public string LinkServer;
	public string LinkServerForEnd;
	/// <summary>
	/// These defaults are kept until the first response parses; after that, fields 3, 4 and 2
	/// replace them.
	/// </summary>
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;
	string StringDataJson;
	public ParentsControl BtPrivacyShow;
	public PolicyControl PolicyShow=PolicyControl.On;
	bool CountTime = false;

	public enum ParentsControl{
		Off=0,
		On=1
	}

	public enum PolicyControl{
		Off=0,
		On=1
	}

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
	// Use this for initialization
	void Start ()
	{
		RequestFromServer ();
		InvokeRepeating ("delayEndDownload", 3f, 3f);
	}

	void delayEndDownload()
	{
		// Cancelling every pending invoke after the first call turns the 3-second repeat into a
		// single delayed request.
		CancelInvoke ();
		RequestFromServer2 ();
		Debug.Log ("DOWNLOAD END");
	}

	public void RequestFromServer2 ()
	{
		WWW www2 = new WWW (LinkServerForEnd);
		StartCoroutine (WaitForRequestData2 (www2));
	}

	IEnumerator WaitForRequestData2 (WWW www)
	{
		yield return www;
		if (www.error == null) {
			StringDataJson = www.text.ToString ();
			ParseDataServerEnd (StringDataJson);
		}
	}

	void ParseDataServerEnd (string data)
	{
		// In the second response, fields 0 and 1 go to LoadAdsInApp, and fields 3 then 2 go to
		// LoadXmlImage. Fewer than four fields, or a field without '=', throws and stops the rest.
		string[] splitArray1 = data.Split (new string[]{ "|" }, StringSplitOptions.None); 

		string[] splitArray2 = splitArray1 [2].Split (new string[]{ "=" }, StringSplitOptions.None);
		string[] splitArray3 = splitArray1 [3].Split (new string[]{ "=" }, StringSplitOptions.None);
		GameObject.Find ("LoadAdsApp").GetComponent< LoadXmlImage> ().ParseDataServerEnd ( splitArray3 [1], splitArray2 [1]);
		string[] splitArray21 = splitArray1 [0].Split (new string[]{ "=" }, StringSplitOptions.None);
		string[] splitArray31 = splitArray1 [1].Split (new string[]{ "=" }, StringSplitOptions.None);
		GameObject.Find ("LoadAdsApp").GetComponent<LoadAdsInApp> ().ParseDataServerEnd (splitArray21 [1], splitArray31 [1]);


	}

	public void RequestFromServer ()
	{
		WWW www = new WWW (LinkServer);
		StartCoroutine (WaitForRequestData (www));
	}

	IEnumerator WaitForRequestData (WWW www)
	{
		yield return www;

		if (www.error==null) {
			StringDataJson = www.text.ToString ();
			ParseDataServer (StringDataJson);
		}
	}

	void ParseDataServer (string data)
	{
		// For the field 'k=on', Split on '=' gives {"k","on"}, so [1] is "on"; a value containing
		// '=' is cut off at it. Fewer than nine fields throws IndexOutOfRangeException.
		string[] splitArray1 = data.Split (new string[]{ "|" }, StringSplitOptions.None); 
		string[] splitArray2 = splitArray1 [0].Split (new string[]{ "=" }, StringSplitOptions.None);

		string[] splitArray3 = splitArray1[ 1].Split (new string[]{ "=" }, StringSplitOptions.None);
		string on = "on";
		string[] splitArray31 = splitArray1 [3].Split (new string[]{ "=" }, StringSplitOptions.None);
		string[] splitArray32 = splitArray1 [4].Split (new string[]{ "=" }, StringSplitOptions.None);
		//set time to begin
		string[] splitArray4 = splitArray1 [2].Split (new string[]{ "=" }, StringSplitOptions.None);

		// int.Parse throws on non-numeric text. Because the numbers and both component calls come
		// first, such a failure leaves the two flags below unchanged.
		caseToUse = int.Parse (splitArray4 [1]);
		loadTime = int.Parse (splitArray31 [1]);
		showTime = int.Parse (splitArray32 [1]);

		string[] splitArray11 = splitArray1 [7].Split (new string[]{ "=" }, StringSplitOptions.None);
		string[] splitArray21 = splitArray1 [8].Split (new string[]{ "=" }, StringSplitOptions.None);
		GameObject.Find ("LoadAdsApp").GetComponent< LoadXmlImage> ().ParseDataServer ( splitArray21 [1],splitArray11 [1]);
		string[] splitArray311 = splitArray1 [5].Split (new string[]{ "=" }, StringSplitOptions.None);
		string[] splitArray321 = splitArray1 [6].Split (new string[]{ "=" }, StringSplitOptions.None);
		GameObject.Find ("LoadAdsApp").GetComponent< LoadAdsInApp> ().ParseDataServer ( splitArray311 [1],splitArray321 [1]);

		// Only the exact, case-sensitive text "on" enables; any other value, such as "On", sets
		// Off.
		if (splitArray2 [1].Equals (on)) {
			BtPrivacyShow = ParentsControl.On;
		} else {
			BtPrivacyShow = ParentsControl.Off;
		}

		if (splitArray3 [1].Equals (on)) {
			PolicyShow = PolicyControl.On;
		} else {
			PolicyShow = PolicyControl.Off;
		}
	}

	void Update ()
	{
	}
}
