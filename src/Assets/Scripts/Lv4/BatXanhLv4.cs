/*
 * Dropping this object on DiaToLv4 stops its dragging and runs a pour animation. It moves over the
 * plate, tilts 30 degrees, shows its fifth child and drives both sauce animators, then
 * straightens, leaves to the right and finally brings khung up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatXanhLv4 : MonoBehaviour {
	public GameObject nuocSotCaChua;
	public GameObject nuocSotDiaTo;
	public GameObject tayDiaTo;
	public GameObject khung;
	public AudioClip audioClip;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "DiaToLv4")
		{
			// With check2 false, DragBatXanh stops following the mouse and ignores press and
			// release, so dragging cannot override the tweens below.
			transform.GetComponent<DragBatXanh>().check2 = false;
			StartCoroutine(DelayTime());
		}
	}
	IEnumerator DelayTime()
	{

		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(0.7f, 0.5f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 30), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		AudioManager.audioManager.PlaySingle(audioClip);
		transform.GetChild(4).gameObject.SetActive(true);
		nuocSotCaChua.GetComponent<Animator>().SetTrigger("NuocCaChuaVi");
		// The plate's animator runs for one second and is then disabled, leaving it on whatever
		// frame it had reached.
		nuocSotDiaTo.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		nuocSotDiaTo.GetComponent<Animator>().enabled = false;
		iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
		transform.GetChild(4).gameObject.SetActive(false);
		tayDiaTo.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(7f, -1.7f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(khung, iTween.Hash("position", new Vector3(0f, -1.9f), "time", 0.5f, "easetype", iTween.EaseType.linear));


	}
}
