/*
 * Keeps one music object, finding the one tagged sound or creating it from obje, and registers its
 * stop and play methods as the platform's voice callbacks. The "shengyin" preference records the
 * choice: 1 stops playback every frame, and 0 is written when playback resumes.
 */
using UnityEngine;

public class Shengyinshengy: MonoBehaviour {
	public GameObject obje;
	private GameObject sound;
	
	// Use this for initialization
	void Start () {
		sound = GameObject.FindGameObjectWithTag ("sound");
		if (sound == null) 
		{
			sound = Instantiate (obje) as GameObject;
		}
		PlatformConnectManager.Instance.CloseVoiceCB = guanMusic;
		PlatformConnectManager.Instance.EnableVoiceCB = kaiMusic;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("shengyin") == 1) 
		{
			sound.audio.Stop();
		}
	}

	public void kaiMusic()
	{
		PlayerPrefs.SetInt("shengyin",0);
		sound.audio.Play();

	}

	public void guanMusic()
	{
		sound.audio.Stop();
		PlayerPrefs.SetInt("shengyin",1);
	}
}
