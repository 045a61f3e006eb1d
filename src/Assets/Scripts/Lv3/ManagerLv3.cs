/*
 * Start resets two static counters that other level-three scripts increment. Update waits until
 * both equal 8, then, only once because of check, spawns an effect at the origin, enables the next
 * button's animator and plays a sound.
 */
using UnityEngine;

public class ManagerLv3 : MonoBehaviour {

	public GameObject btnNextLv;
	public GameObject effect;
	public AudioClip audioClip;

	public static int index;
	public static int index1;

	private bool check;

	// Use this for initialization
	void Start ()
	{
		index = 0;
		index1 = 0;
		check = true;
	}

	// Update is called once per frame
	void Update ()
	{
		if (check)
		{
			if (index == 8 && index1==8)
			{
				effect = Instantiate(effect, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				btnNextLv.GetComponent<Animator>().enabled = 	true;
				check = false;
				AudioManager.audioManager.PlaySingle(audioClip);
			}
		}


	}
}
