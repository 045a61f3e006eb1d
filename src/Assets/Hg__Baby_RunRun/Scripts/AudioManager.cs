/*
 * Keeps one audio player alive across scenes through the static audioManager field. The first
 * instance to run Start claims it and is kept on scene loads, and any later instance destroys its
 * own GameObject. Music loops on musicSource; effects play once or looping on effectSource, where
 * each new clip cuts off the one already playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public AudioSource effectSource;
	public AudioSource musicSource;
	public static AudioManager audioManager = null;
	public bool clipFound;

	void Start()
	{

		if (audioManager == null)
		{
			audioManager = this;
		}
		else if (audioManager != this)
		{
			Destroy(gameObject);
		} 
		DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
    void Update()
    { 
		
	}
	
	public void PlayMusic(AudioClip clip)
	{
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play ();
	}

	public void PlaySingle(AudioClip clip)
	{
		effectSource.clip = clip;
		effectSource.loop = false;
		effectSource.Play ();
	}
    public void PlaySingleLoop(AudioClip clip)
    {
        effectSource.clip = clip;
        effectSource.loop = true;
        effectSource.Play();
    }
    /// <summary>
    /// Only stops the effect source; the clip argument just replaces its clip, whatever was
    /// playing.
    /// </summary>
    public void StopSingle(AudioClip clip)
    {
        effectSource.clip = clip;
        effectSource.loop = true;
        effectSource.Stop();
    }
   
}
