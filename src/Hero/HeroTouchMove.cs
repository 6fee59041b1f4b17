/*
 * Lets the player drag the hero sideways. A press within 0.6 world units of it on both axes, while
 * canTouch is set, grabs it, and until release its x follows the pointer even outside that box.
 * The x position is clamped to -2.5..2.5 every frame.
 */
using UnityEngine;

public class HeroTouchMove : MonoBehaviour {
	private RaycastHit hit;
	
	public static bool istouch = false;
	private Vector3 screenPosition;
	private Vector3 mousePositionOnScreen;
	private Vector3 mousePositionInWorld;
	public static bool canTouch;
	void Start () {
		canTouch = true;
	}
	
	void Update () {

		if(Input.GetMouseButton(0))
		{
			// Projecting the pointer at the hero's own screen depth gives a world point in the
			// hero's plane.
			screenPosition = Camera.main.WorldToScreenPoint(transform.position);  
			mousePositionOnScreen = Input.mousePosition;  
			mousePositionOnScreen.z = screenPosition.z;  
			mousePositionInWorld = Camera.main.ScreenToWorldPoint(mousePositionOnScreen); 
			if(canTouch == true)
			{
			if( mousePositionInWorld.x-transform.position.x<= 0.6)
			{
				if(mousePositionInWorld.x-transform.position.x>= -0.6)
				{
					if(mousePositionInWorld.y-transform.position.y<= 0.6)
					{
						if(mousePositionInWorld.y-transform.position.y>= -0.6)
						{
							 istouch = true;

						}
					}
				}
			}
			}

		}

		if(Input.GetMouseButtonUp(0))
		{
			istouch = false;
			
		}
		
		if( istouch == true)

		{
			transform.position = new Vector3 (mousePositionInWorld.x ,transform.position.y , transform.position.z);

		}

		// Clamping also resets z to 0.
		if(transform.position.x < -2.5f)
		{
			transform.position = new Vector3(-2.5f,transform.position.y,0);
		}
		if(transform.position.x > 2.5f)
		{
			transform.position = new Vector3(2.5f,transform.position.y,0);
		}
		}
}
