/*
 * Holds the run's counters as static fields so collision and shop code can change them without a
 * reference. Start resets them to zero with three lives each time the component starts, and Update
 * copies them into the assigned Text labels every frame. The stored-lives label is read from the
 * "shoplive" PlayerPrefs key, which is 0 when unset.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeScore : MonoBehaviour {
	public Text ScoreText;
	public Text TextOne;
	public Text TextTwo;
	public Text TextThree;
	public Text TextLive;
	public Text TextShoplives;
	public static int Ones;
	public static int Twos;
	public static int Threes;
	public static int live;
	public static int Scores;

	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		Scores = 0;
		Ones = 0;
		Twos = 0;
		Threes = 0;
		live = 3;
		ScoreText.text = "Score :" + Scores;
		TextOne.text = "" + Ones;
		TextTwo.text = "" + Twos;
		TextThree.text = "" + Threes;
		TextLive.text = "" + live;
		TextShoplives.text = ""+PlayerPrefs.GetInt ("shoplive");
	}
	
	// Update is called once per frame
	void Update () {
		ScoreText.text = "Score :" + Scores;
		TextOne.text = "" + Ones;
		TextTwo.text = "" + Twos;
		TextThree.text = "" + Threes;
		TextLive.text = "" + live;
		TextShoplives.text = ""+PlayerPrefs.GetInt ("shoplive");		
	}
}
