/*
 * Drives the game with text commands passed to Program.Run, then checks the scene objects,
 * ChangeScore's static counters, stored preferences, time scale, loaded level and quit flag. xUnit
 * makes a new JobTests for each test, so the constructor runs before every test. It zeroes the
 * stored lives and sound setting, sets the payment answer back to "2" and calls Program.Start. The
 * assembly attribute turns off parallel runs because the engine list, the static fields and the
 * payment answer are shared. Helpers look up objects by name, inactive ones included, and read
 * their Text components.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	public JobTests ()
	{
		PlayerPrefs.SetInt ("shoplive", 0);
		PlayerPrefs.SetInt ("shengyin", 0);
		AndroidJavaObject.payAnswer = "2";
		Program.Start ();
	}

	/// <summary>
	/// List.Find returns the first object with that name whether or not it is active, and null when
	/// none matches, so Shown and Text then throw.
	/// </summary>
	static GameObject Find (string name)
	{
		return Engine.objects.Find (obj => obj.name == name);
	}

	static bool Shown (string name)
	{
		return Find (name).activeInHierarchy;
	}

	static string Text (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	static void StartGame ()
	{
		Program.Run ("click StartButton.StartGame");
		Program.Run ("wait 0.1");
	}

	[Fact]
	public void MenuShopShowsEachPacksConfirmTextAndCloses ()
	{
		Program.Run ("click StartButton.shopPanlbutton");
		Assert.True (Shown ("shopPanl"));
		string[] packs = { "shopone", "shoptwo", "shopthree", "shopfour", "shopfive" };
		// Pairs with packs by index, so shoptwo's confirmation text must contain the count 22.
		int[] lives = { 1, 22, 45, 70, 100 };
		for (int i = 0; i < 5; i++)
		{
			Program.Run ("click StartButton." + packs[i]);
			Assert.True (Shown ("isshopPanltext"));
			Assert.Contains ("购买" + lives[i] + "点生命", Text ("isshopPanltext"));
			Program.Run ("click StartButton.NoPay");
			// NoPay must close the confirmation panel before the next pack is tried.
			Assert.False (Shown ("isshopPanl"));
		}
		Program.Run ("click StartButton.quitShop");
		Assert.False (Shown ("shopPanl"));
	}

	[Fact]
	public void UnpaidPurchaseGivesNoLife ()
	{
		Program.Run ("click StartButton.shoptwo");
		Program.Run ("click StartButton.shifoupay");
		Assert.False (Shown ("isshopPanl"));
		Assert.Equal (0, PlayerPrefs.GetInt ("shoplive"));
		StartGame ();
		// With no lives a paid pack would go straight to lives, so this is the case where an
		// unpaid purchase could most easily leak a life.
		ChangeScore.live = 0;
		Program.Run ("click ShopButton.shoptwo");
		Program.Run ("click ShopButton.shifoupay");
		Assert.Equal (0, ChangeScore.live);
		Assert.Equal (0, PlayerPrefs.GetInt ("shoplive"));
	}

	[Theory]
	[InlineData ("shopone", 1)]
	[InlineData ("shoptwo", 22)]
	[InlineData ("shopthree", 45)]
	[InlineData ("shopfour", 70)]
	[InlineData ("shopfive", 100)]
	public void PaidPackGoesToStoredLivesOrToLivesWhenNoneAreLeft (string pack, int lives)
	{
		// The payment call then delivers "1" to PlatformConnectManager's SDKPayCB instead of "2".
		AndroidJavaObject.payAnswer = "1";
		Program.Run ("click StartButton." + pack);
		Program.Run ("click StartButton.shifoupay");
		Assert.Equal (lives, PlayerPrefs.GetInt ("shoplive"));
		StartGame ();
		Program.Run ("click ShopButton." + pack);
		Program.Run ("click ShopButton.shifoupay");
		// Example for shoptwo: the menu purchase stores 22; in the game with 3 lives a second
		// purchase raises the stored count to 44 and leaves lives at 3; with 0 lives a third goes
		// to lives, which become 22, and the stored 44 stays.
		Assert.Equal (3, ChangeScore.live);
		Assert.Equal (2 * lives, PlayerPrefs.GetInt ("shoplive"));
		ChangeScore.live = 0;
		Program.Run ("click ShopButton." + pack);
		Program.Run ("click ShopButton.shifoupay");
		Assert.Equal (lives, ChangeScore.live);
		Assert.Equal (2 * lives, PlayerPrefs.GetInt ("shoplive"));
	}

	[Fact]
	public void StartGameLoadsTheGameWithNoScoreAndThreeLives ()
	{
		// Nonzero score and zero lives beforehand prove that starting resets both.
		ChangeScore.Scores = 5;
		ChangeScore.live = 0;
		StartGame ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("Score :0", Text ("ScoreText"));
		Assert.Equal ("3", Text ("TextLive"));
	}

	[Fact]
	public void ItemsAppearAtTheTopFallAndAreRemovedBelowTheScreen ()
	{
		Program.Run ("click StartButton.StartGame");
		GameObject gold = null;
		// Polls in 0.03-second steps, up to 60 of them (1.8 seconds), for the first goldone.
		for (int frame = 0; frame < 60 && gold == null; frame++)
		{
			Program.Run ("wait 0.03");
			gold = GameObject.FindGameObjectWithTag ("goldone");
		}
		Assert.Equal (7.5f, gold.transform.position.y);
		// x = -3 lies outside the catcher's range of -2.5 to 2.5, so the item can only fall. One
		// second later it is 3 units lower (7.5 to 4.5).
		gold.transform.position = new Vector3 (-3, 7.5f, 0);
		Program.Run ("wait 1");
		Assert.Equal (4.5, gold.transform.position.y, 2);
		Program.Run ("wait 3");
		Assert.NotNull (GameObject.FindGameObjectWithTag ("goldtwo"));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("goldthree"));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("bomb"));
		Program.Run ("wait 2");
		// The stub's == counts a destroyed object as null, which Assert.Null would not, since it
		// checks only the reference.
		Assert.True (gold == null);
	}

	[Fact]
	public void IntervalsShortenAfterSixtySecondsOfPlay ()
	{
		StartGame ();
		// A large life count keeps 68 seconds of play from ending the game.
		ChangeScore.live = 1000;
		Program.Run ("wait 10");
		ProduceHero produce = (ProduceHero)Object.FindObjectOfType (typeof (ProduceHero));
		Assert.Equal (3, produce.c);
		Assert.InRange (produce.d, 5, 6);
		// Brings play to 68 seconds, past the sixty-second mark, where c and d are both expected
		// to be smaller.
		Program.Run ("wait 58");
		Assert.Equal (1, produce.c);
		Assert.InRange (produce.d, 2, 3);
	}

	[Fact]
	public void TouchOnTheCatcherDragsItSidewaysButNotWhileTheShopIsOpen ()
	{
		StartGame ();
		Transform hero = Find ("Hero").transform;
		Program.Run ("press 250 90");
		Program.Run ("press 340 300");
		Program.Run ("release");
		// The drag moved the touch up as well, but only x changed: y stays -4.
		Assert.Equal (new Vector3 (1.25f, -4, 0), hero.position);
		// A touch far from the catcher does not grab it.
		Program.Run ("press 100 80");
		Program.Run ("release");
		Assert.Equal (1.25f, hero.position.x);
		// With the shop open, a drag must leave the catcher where it is.
		Program.Run ("click ShopButton.ShopButtonOnclick");
		Program.Run ("press 340 80");
		Program.Run ("press 200 80");
		Assert.Equal (1.25f, hero.position.x);
	}

	[Fact]
	public void TouchGrabsWithinSixTenthsAndTheCatcherStaysWithinBounds ()
	{
		StartGame ();
		Transform hero = Find ("Hero").transform;
		Program.Run ("press 292 80");
		Program.Run ("release");
		Assert.Equal (0f, hero.position.x);
		Program.Run ("press 284 80");
		Assert.Equal (0.55, hero.position.x, 3);
		// Dragging past either edge clamps x to 2.5 or -2.5.
		Program.Run ("press 479 80");
		Assert.Equal (2.5f, hero.position.x);
		Program.Run ("press 0 80");
		Assert.Equal (-2.5f, hero.position.x);
	}

	[Theory]
	[InlineData ("goldone", 3, 1, 0, 0, 3)]
	[InlineData ("goldtwo", 2, 0, 1, 0, 3)]
	[InlineData ("goldthree", 1, 0, 0, 1, 3)]
	[InlineData ("bomb", 0, 0, 0, 0, 2)]
	public void CatchingGoldScoresAndABombTakesALife (string tag, int score, int ones, int twos, int threes, int lives)
	{
		Program.Run ("click StartButton.StartGame");
		// The falling test finds all four item tags after about four seconds of play, so 4.1 is
		// enough for each tag here.
		Program.Run ("wait 4.1");
		GameObject item = GameObject.FindGameObjectWithTag (tag);
		// Placing the item on the catcher makes one 0.03-second step enough for the catch. The
		// data rows show that goldone scores 3 and goldthree scores 1.
		item.transform.position = Find ("Hero").transform.position;
		Program.Run ("wait 0.03");
		Assert.True (item == null);
		Assert.Equal (new int[] { score, ones, twos, threes, lives }, new int[] { ChangeScore.Scores, ChangeScore.Ones, ChangeScore.Twos, ChangeScore.Threes, ChangeScore.live });
	}

	[Fact]
	public void ScoreBoardShowsScoreCountsLivesAndStoredLives ()
	{
		// The stored count shows in TextShoplives, and one step refreshes every text from the
		// counters set below.
		PlayerPrefs.SetInt ("shoplive", 4);
		StartGame ();
		ChangeScore.Scores = 12;
		ChangeScore.Ones = 2;
		ChangeScore.Twos = 3;
		ChangeScore.Threes = 1;
		ChangeScore.live = 5;
		Program.Run ("wait 0.03");
		Assert.Equal (new string[] { "Score :12", "2", "3", "1", "5", "4" }, new string[] { Text ("ScoreText"), Text ("TextOne"), Text ("TextTwo"), Text ("TextThree"), Text ("TextLive"), Text ("TextShoplives") });
	}

	[Fact]
	public void ShopOpensAtNoLivesAndAStoredLifeLetsTheGameGoOn ()
	{
		// One stored life with no current lives: the shop should open and pause the game, then
		// buttonliveclick turns the stored life into a live one.
		PlayerPrefs.SetInt ("shoplive", 1);
		StartGame ();
		ChangeScore.live = 0;
		Program.Run ("wait 0.03");
		Assert.True (Shown ("shopPanl"));
		Assert.Equal (0, Time.timeScale);
		Program.Run ("click ShopButton.buttonliveclick");
		Assert.Equal (1, ChangeScore.live);
		Assert.Equal (0, PlayerPrefs.GetInt ("shoplive"));
		Program.Run ("click ShopButton.quitShop");
		Assert.False (Shown ("shopPanl"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (HeroTouchMove.canTouch);
	}

	[Fact]
	public void UsingAStoredLifeWithoutOneOpensTheShop ()
	{
		StartGame ();
		// The constructor left no stored lives, so the button opens the shop instead, and lives
		// stay at 3.
		Program.Run ("click ShopButton.buttonliveclick");
		Assert.True (Shown ("shopPanl"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (3, ChangeScore.live);
	}

	[Fact]
	public void ClosingTheShopWithoutLivesEndsTheGameAndRestartGoesBackAtNormalSpeed ()
	{
		StartGame ();
		ChangeScore.live = 0;
		// Closing the shop with no lives loads level 2 and keeps time stopped. Restart returns to
		// level 0 at normal speed, so GameOver is loaded again to reach its quit button.
		Program.Run ("click ShopButton.quitShop");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (0, Time.timeScale);
		Program.Run ("click GameButton.restart");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Program.Run ("load GameOver");
		Program.Run ("click GameButton.quitGame");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BackKeyShowsTheQuitPanelAndPausesUntilNo ()
	{
		// Holding the back key for one step opens the quit panel.
		Input.escape = true;
		Program.Run ("wait 0.03");
		Assert.True (Shown ("YesQuitPanl"));
		Assert.Equal (0, Time.timeScale);
		Program.Run ("click AreYouSure.NoQuit");
		Assert.False (Shown ("YesQuitPanl"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (Engine.quit);
		Program.Run ("click AreYouSure.YesQuit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void OneBridgeServesEverySceneAndTheReleasedBackKeyExits ()
	{
		PlatformConnectManager manager = PlatformConnectManager.Instance;
		StartGame ();
		// The instance taken on the menu must be the same live object after the game scene loads.
		Assert.True (manager != null && manager == PlatformConnectManager.Instance);
		Program.Run ("key escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SoundIsMadeOnceAndThePlatformStopsOrPlaysIt ()
	{
		Program.Run ("wait 0.03");
		GameObject sound = GameObject.FindGameObjectWithTag ("sound");
		Assert.True (sound.audio.isPlaying);
		StartGame ();
		Assert.Single (Engine.objects.FindAll (obj => obj.tag == "sound"));
		Assert.Same (sound, GameObject.FindGameObjectWithTag ("sound"));
		PlatformConnectManager.Instance.CloseVoice ();
		Assert.False (sound.audio.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("shengyin"));
		// A sound started by hand while sound is off is stopped again one step later.
		sound.audio.Play ();
		Program.Run ("wait 0.03");
		Assert.False (sound.audio.isPlaying);
		PlatformConnectManager.Instance.EnableVoice ();
		Program.Run ("wait 0.03");
		Assert.True (sound.audio.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("shengyin"));
	}

	[Fact]
	public void MusicButtonsShowPlayWhileSoundIsOnAndOffWhileOff ()
	{
		Program.Run ("wait 0.03");
		Assert.True (Shown ("PlayMusicButton"));
		Assert.False (Shown ("OffMusicButton"));
		Program.Run ("click Music.OffMusic");
		Assert.False (Shown ("PlayMusicButton"));
		Assert.True (Shown ("OffMusicButton"));
	}

	[Fact]
	public void ChangeLevelSwapsScenesWithATransitionAndQuitDeletesTheScreenshot ()
	{
		// A leftover file is removed first, so the check below proves this tap wrote the
		// screenshot.
		File.Delete ("snap.png");
		Program.Run ("tap 70 780");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (File.Exists ("snap.png"));
		// Right after a scene change the first GUI entry is a texture. After 3 seconds it is the
		// change level button again.
		Assert.StartsWith ("texture", Engine.gui[0]);
		Program.Run ("wait 3");
		Assert.Equal ("button \"change level\" (8, 8, 128, 24)", Engine.gui[0]);
		Program.Run ("tap 70 780");
		Assert.Equal (0, Application.loadedLevel);
		Assert.StartsWith ("texture", Engine.gui[0]);
		Application.Quit ();
		Assert.False (File.Exists ("snap.png"));
	}

	[Fact]
	public void DropTestButtonDropsItsGold ()
	{
		Program.Run ("load jiangluo");
		// After one second only gold2 has fallen, from 3 to about -0.1 (checked to two decimals).
		Program.Run ("tap 125 575");
		Program.Run ("wait 1");
		Assert.Equal (3f, Find ("gold1").transform.position.y);
		Assert.Equal (-0.1, Find ("gold2").transform.position.y, 2);
		Assert.Equal (3f, Find ("gold3").transform.position.y);
	}
}
