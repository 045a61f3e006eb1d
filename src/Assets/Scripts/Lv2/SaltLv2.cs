/*
 * When the object touches something tagged DiaLv2, it plays a scripted pour. It moves over the
 * plate and tips, spawns an effect with a looping sound, rights itself and then slides off screen
 * along with the other props. OnTriggerEnter2D starts the sequence, and the DelayTime coroutine
 * runs it by timing WaitForSeconds against iTween tweens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SaltLv2 : MonoBehaviour {
	public GameObject effectDuong;                                    //effect muoi trg troi ra
	public GameObject tayChiDia;
	public GameObject peper;
	public GameObject thot;
	public GameObject diaNho;
	public GameObject diaTo;
	public GameObject tayChiCanhPhaiCat;
	public AudioClip audioClip,audioClip1;
	void Start () {
		
	}
	
	
	void Update () {

	
	}
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag=="DiaLv2")
        {
			transform.GetComponent<Dragable>().check2 = false;
			tayChiDia.SetActive(false);
			StartCoroutine(DelayTime());
        }
    }
    public IEnumerator DelayTime()
    {
		
		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(2.46f, 0.41f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 265), "time", 0.5f, "easetype", iTween.EaseType.linear));
		// Waiting only 0.2 s of the 0.5 s rotation makes the effect appear while the object is
		// still tipping, about 0.7 s into the sequence.
		yield return new WaitForSeconds(0.2f);
		// The effect spawns 0.3 right of and 0.3 below the current position. The field is replaced
		// by the spawned instance, which is the object Destroy removes one second later.
		effectDuong = Instantiate(effectDuong, new Vector3(transform.position.x + 0.3f , transform.position.y -0.3f), Quaternion.identity) as GameObject;
		effectDuong.GetComponent<Renderer>().sortingOrder = 5;
		AudioManager.audioManager.PlaySingleLoop(audioClip1);

		yield return new WaitForSeconds(1f);
        AudioManager.audioManager.StopSingle(audioClip);
        Destroy(effectDuong);
        iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(1.37f, 0.04f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// From about 2.7 s in, this object, peper and thot all slide to y = -7 at once while both
		// plates move, since no wait separates these tweens.
		iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(1.37f,-7f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(peper, iTween.Hash("position", new Vector3(1.37f, -7f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(thot, iTween.Hash("position", new Vector3(1.37f, -7f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(diaNho, iTween.Hash("position", new Vector3(2.79f, -1.83f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(diaTo, iTween.Hash("position", new Vector3(0.84f, -1.24f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        StartCoroutine(NVNoiMan2.nvNoiLv2.NhanVatKhen(tayChiCanhPhaiCat, 1f));
        AudioManager.audioManager.PlaySingle(audioClip);
    }

}
