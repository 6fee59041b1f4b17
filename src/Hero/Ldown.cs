/*
 * Moves the object along its local up axis at speedTime units per second and destroys it once it
 * falls to y -10. speedTime is shared by every instance, so when any one has run 80 seconds all
 * fall at 5 instead of 3.
 */
using UnityEngine;

public class Ldown : MonoBehaviour {

	public static float speedTime = -3;
	private float times;
    public bool isBian;
	// Use this for initialization
	void Start () {
		times = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (!isBian)
        {
            times += Time.deltaTime;
        }
		transform.Translate ( Vector3.up*speedTime*Time.deltaTime,Space.Self);
		if (times >= 80)
		{
            isBian = true;
			speedTime = -5;

	
		}
		if(gameObject.transform.position.y <= -10)
		{
			Destroy( gameObject);
			
		}
	}
} 
