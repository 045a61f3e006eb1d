/*
 * Contact with DiaToLv4 clears Dragable.check2 and runs a timed coroutine. The object moves over
 * the plate, tilts 30 degrees, then swaps miengKhoaiDiaNho for miengKhoaiDiaLon with a sound. It
 * tilts back, moves the hint from tayChiDiaTo to tayChiBatXanh and slides off to the right.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiaKhoaiLv4 : MonoBehaviour {

	public GameObject miengKhoaiDiaNho;
	public GameObject miengKhoaiDiaLon;
	public GameObject tayChiDiaTo;
	public GameObject tayChiBatXanh;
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
            transform.GetComponent<Dragable>().check2 = false;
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
        miengKhoaiDiaNho.SetActive(false);
        miengKhoaiDiaLon.SetActive(true);

		// No wait follows the swap, so the return rotation starts in the same frame. The 0.5 s
		// wait after it lets that rotation finish before the hints change.
		iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		tayChiDiaTo.SetActive(false);
		tayChiBatXanh.SetActive(true);

		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(7f, -0.5f), "time", 0.5f, "easetype", iTween.EaseType.linear));

	}
}
