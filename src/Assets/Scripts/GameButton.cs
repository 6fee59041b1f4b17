using UnityEngine;

public class GameButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sets timeScale back to 1, since the shop pauses the game with 0.
	/// </summary>
	public void restart(){
		Application.LoadLevel(0);
		Time.timeScale = 1;
	}
	
	public void quitGame()
	{
		Application.Quit();
	
	}
}
