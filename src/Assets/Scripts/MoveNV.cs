/*
 * Runs a short scripted walk for this character. It eases to (2.5, -0.2), plays a clip, waits
 * timeDelay whole seconds, toggles the Animator on its second child, then eases off to x = 7. Each
 * stage starts the next through iTween's oncomplete message, so the method names passed as strings
 * must match. At the end it swaps the nextStep object for the next-level button and the optional
 * extras.
 */
using System.Collections;
using UnityEngine;
public class MoveNV : MonoBehaviour
{
    public int timeDelay;
    public GameObject nextStep;
    public GameObject Buoc1;
    public GameObject nvNoi;
    public AudioClip audioClip;
    public GameObject btnNextLv;
    void Start()
    {
        iTween.MoveTo(gameObject, new Vector3(2.5f, -0.2f, 0), 1);
        iTween.MoveTo(gameObject, iTween.Hash(
                                                        "position", new Vector3(2.5f, -0.2f, 0),
                                                        "time", 1,
                                                        "easetype", iTween.EaseType.easeInOutExpo,
                                                        "oncomplete", "NextStep"
                                                        ));


    }
    IEnumerator NextStep()
    {
        AudioManager.audioManager.PlaySingle(audioClip);
        yield return new WaitForSeconds(timeDelay);
		// Flips rather than sets, so the animation starts only if that Animator began disabled.
		transform.GetChild (1).GetComponent<Animator> ().enabled = !transform.GetChild (1).GetComponent<Animator> ().enabled; 
        iTween.MoveTo(gameObject, iTween.Hash(
                                                        "position", new Vector3(7f, -0.2f, 0),
                                                        "time", 1,
                                                        "easetype", iTween.EaseType.easeInOutExpo,
                                                        "oncomplete", "ActionNext"
                                                        ));


    }
    public void ActionNext()
    {
        // With nextStep unassigned, nothing is shown, not even btnNextLv.
        if (nextStep != null)
        {
            nextStep.SetActive(false);
            btnNextLv.SetActive(true);
            if (nvNoi != null) { nvNoi.SetActive(true); }
            if (Buoc1 != null) { Buoc1.SetActive(true); }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
