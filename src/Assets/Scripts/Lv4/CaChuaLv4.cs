/*
 * A click plays a sound, swaps rauCaChua's sprite, records this instance's indexTouch in the
 * static index, enables the next button's animator and spawns an effect at the origin.
 */
using UnityEngine;

public class CaChuaLv4 : MonoBehaviour {

	public GameObject rauCaChua;
	public Sprite caChuaSp;
	public GameObject nextButton;
	public int indexTouch;

	public static int index;

    public GameObject effect;

    public AudioClip audioClip;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void OnMouseDown()
	{
		AudioManager.audioManager.PlaySingle(audioClip);
		rauCaChua.GetComponent<SpriteRenderer>().sprite = caChuaSp;
        // The static index is shared by all instances, so the last one clicked sets it.
        index = indexTouch;
        nextButton.GetComponent<Animator>().enabled = true;

        effect = Instantiate(effect, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
    }
}
