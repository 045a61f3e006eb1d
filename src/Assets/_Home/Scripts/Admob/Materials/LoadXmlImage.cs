/*
 * Downloads two images from given URLs, each paired with an ID string, and turns each into a
 * sprite pivoted at its centre. ParseDataServer fills the first pair and ParseDataServerEnd the
 * second. Each starts a coroutine that waits for its request to finish. The object survives scene
 * loads, so the sprites stay available later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadXmlImage : MonoBehaviour {

	public string LinkServer;
	public string LinkServerEnd;
	string JsonData;
	string JsonDataEnd;
	public string GooglePlayId;
	public string imageLink;
	public Sprite mySprite;
	public Sprite mySpriteEnd;

	public string GooglePlayIdEnd;
	public string imageLinkEnd;

    bool CountTime = false;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public void ParseDataServerEnd(string parsedImageLink,string idTogo)
	{
		GooglePlayIdEnd = idTogo;
		imageLinkEnd = parsedImageLink;
		WWW www = new WWW (imageLinkEnd);
		StartCoroutine(WaitForGetImageEnd(www));
	}

	public void ParseDataServer(string parsedImageLink,string idTogo)
	{

		GooglePlayId = idTogo;
		imageLink = parsedImageLink;
		WWW www = new WWW (imageLink);
		StartCoroutine(WaitForGetImage(www));

	}

	IEnumerator WaitForGetImageEnd(WWW www)
	{
		yield return www;
		// If the download fails, the sprite keeps whatever value it had before, which may be null.
		if (www.error == null)
		{
			Texture2D tex;
			tex = www.texture;
			mySpriteEnd = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		}
	}

	IEnumerator WaitForGetImage(WWW www)
	{
		yield return www;
		if (www.error == null)
		{
			Texture2D tex;
			tex = www.texture;
			mySprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0.5f,0.5f));
		}
	}

	void Start () {
		
	}
	void Update () {

	}
}
