/*
 * Stores two pairs of strings given to its two Parse methods, which only assign their arguments
 * and do nothing else.
 */
using UnityEngine;

public class LoadAdsInApp : MonoBehaviour {

	public string DataServer1;
	public string DataServer2;
	public string DataServerEnd1;
	public string DataServerEnd2;

	public void ParseDataServer(string data1,string data2)
	{
		DataServer1 = data1;
		DataServer2 = data2;
	}

	public void ParseDataServerEnd(string data1,string data2)
	{
		DataServerEnd1 = data1;
		DataServerEnd2 = data2;
	}
}
