using UnityEngine;

public class Shengyinshengy: MonoBehaviour {
	public GameObject obje;
	private GameObject obj;
	
	// Use this for initialization
	void Start () {
		obj = GameObject.FindGameObjectWithTag ("sound");
		if (obj == null) 
		{
			obj = Instantiate (obje) as GameObject;
		}
		PlatformConnectManager.Instance.CloseVoiceCB = guanMusic;
		PlatformConnectManager.Instance.EnableVoiceCB = kaiMusic;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("shengyin") == 1) 
		{
			obj.audio.Stop();
		}
	}

	public void kaiMusic()
	{
		PlayerPrefs.SetInt("shengyin",0);
		obj.audio.Play();

	}

	public void guanMusic()
	{
		obj.audio.Stop();
		PlayerPrefs.SetInt("shengyin",1);
	}
}
