using UnityEngine;

public class Shengyin : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		
		// Kept across level loads, so there is only one instance after scene changes.
		GameObject.DontDestroyOnLoad(gameObject);
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
} 
