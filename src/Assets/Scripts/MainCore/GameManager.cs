/*
 * Keeps audio clips, scene names and an ad counter in static fields, so other code can read them
 * without a reference to this object. Start copies the clip arrays set on this instance into
 * statics, hides the banner, and keeps the object alive across scene loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	private static AudioSource myAu;
	public AudioClip[] backMusic;
	public AudioClip[] Au_good;
	public AudioClip[] Au_bad;

	private static GameObject _HomeDialog;
	private static GameObject _QuitDialog;

	public static string nextLevelname ;

	public static string myURL=string.Empty;

	public static int numAdsShow=0 ;
	public GameObject WinnerEffect;
	public GameObject QuitDialog;

	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		myAu = GetComponent<AudioSource> ();
		// Until Start runs, these static copies stay null for any static caller.
		Au_bad_temp = Au_bad;
		Au_good_temp = Au_good;
		MyAdsManager.HideBanner ();
		DontDestroyOnLoad (this);
	}

    static AudioClip[] Au_good_temp;
	static AudioClip[] Au_bad_temp;

	static float soundLength=0;
    void Update()
    {
	}

	public static void ShowBanner()
	{
	}

	public static void HideBanner()
	{
	}

    public static void ShowInterStitial()
    {

	}

	public static string NameLoadLevel;
}
