/*
 * Scores the hero's trigger contacts by tag: goldone adds 3 points, goldtwo 2 and goldthree 1,
 * each also counted in its own tally, and bomb removes a life. Each matched object is destroyed;
 * other tags are ignored.
 */
using UnityEngine;

public class HeroCollider : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D( Collider2D  collider ) {

			switch (collider.gameObject.tag)
			{
			case "goldone":
				Destroy( collider.gameObject );
			ChangeScore.Ones ++;
			ChangeScore.Scores +=3;
				break;
			case "goldtwo":
				Destroy(collider.gameObject );
			ChangeScore.Twos ++;
			ChangeScore.Scores +=2;
				break;
			case "goldthree":
				Destroy(collider.gameObject );
			ChangeScore.Threes ++;
			ChangeScore.Scores +=1;
				break;
			case "bomb":
				 	Destroy( collider.gameObject );
				ChangeScore.live--;
				break;
				
			}


	}
}
