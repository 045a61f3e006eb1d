/*
 * When this piece touches an object tagged LoThan, a sound plays, the piece hides, the matching
 * miengGaTrenLoThan entry appears and the hint hand is hidden.
 */
using UnityEngine;

public class MiengGaLv3 : MonoBehaviour {
	public int indexMiengGa;
	public GameObject bantayChiLoThan;
	public GameObject[] miengGaTrenLoThan;
	public AudioClip audioClip;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col)
	{

		if (col.gameObject.tag == "LoThan")
		{
			AudioManager.audioManager.PlaySingle(audioClip);
			// The loop only acts when indexMiengGa is 0 to 7. Any other value still plays the
			// sound but changes nothing.
			for (int i = 0; i < 8; i++)
			{
				if (indexMiengGa == i)
				{
					Debug.Log(i);
					transform.gameObject.SetActive(false);
					miengGaTrenLoThan[i].SetActive(true);
					bantayChiLoThan.SetActive(false);
				}
			}
		}
	}
}
