/*
 * Shows the play button when the "shengyin" preference is 0 and the off button otherwise, checked
 * every frame. The two public methods only write that preference, which the sound script reads to
 * stop playback.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public GameObject PlayMusicButton = null;
	
	public GameObject OffMusicButton = null;
	public bool music;
	// Use this for initialization
	void Start () {
		PlayerPrefs.GetInt ("shengyin");
	}

	// Update is called once per frame
	void Update () {
	if( PlayerPrefs.GetInt ("shengyin") == 0)
		{
			PlayMusicButton.SetActive(true);
			OffMusicButton.SetActive(false);
		}
	else
		{
			PlayMusicButton.SetActive(false);
			OffMusicButton.SetActive(true);
		}
	}
	public void PlayMusic()
	{
		PlayerPrefs.SetInt("shengyin",0);
	}
	
	public void OffMusic()
	{
		PlayerPrefs.SetInt("shengyin",1);
	}
}
