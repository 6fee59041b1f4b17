/*
 * Makes one of three objects fall when its on-screen button is pressed: OnGUI records the chosen
 * index in fallingGold, and Update moves that element of golds downward each frame.
 */
using UnityEngine;

public class jiangluo : MonoBehaviour {

	public GameObject[] golds;
	private bool isStart;
	private int fallingGold;

	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
	// fallingGold starts at 0, so nothing moves until a button is pressed; after that the chosen
	// object keeps falling until another button replaces it. golds needs at least three elements.
	switch(fallingGold)
	{
	case 1:
		golds[0].transform.Translate(Vector3.up*-3*Time.deltaTime);
		break;
	case 2:
		golds[1].transform.Translate(Vector3.up*-3*Time.deltaTime);
		break;
	case 3:
		golds[2].transform.Translate(Vector3.up*-3*Time.deltaTime);
		break;

	}
	}

	void OnGUI ()
	{
		if (GUI.Button (new Rect (10, 100, 50, 50), "1")) 
		{
              fallingGold=1;
		}

		if (GUI.Button (new Rect (100, 200, 50, 50), "2")) 
		{
			fallingGold=2;
		}

		if (GUI.Button (new Rect (150, 300, 50, 50), "3")) 
		{
			fallingGold=3;
		}


	}
}
