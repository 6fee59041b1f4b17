/*
 * Runs the in-game shop. When lives reach zero, Update opens the shop panel, freezes time and
 * blocks dragging every frame. Choosing a pack stores its code in shopnumber and opens a
 * confirmation panel, and confirming sends the code to PlatformConnectManager.Pay. On success the
 * pack's lives go to the stored "shoplive" count while the player is alive, or straight to the
 * current lives when none are left, so play can resume.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopButton : MonoBehaviour {
	public Text isshopPanltext;
	public GameObject isshopPanl;
	public GameObject shopPanl;
	public string shopnumber;
	 private static int shoplives;
	
	// Use this for initialization
	void Start () {
		// Only one PayCB is held, so whichever shop script ran Start last receives payment
		// results.
		PlatformConnectManager.Instance.PayCB = OnPayCBFunc;
	}
	
	// Update is called once per frame
	void Update () {
	if(ChangeScore.live <= 0)
		{
			ShopButtonOnclick();
		}
	}
	
	public void shopone ()
	{
		isshopPanl.SetActive (true);
		isshopPanltext.text="您确定花费0.1元购买1点生命吗？";
		shopnumber = "1";

	}
	
	public void shoptwo ()
	{
		isshopPanl.SetActive (true);
		isshopPanltext.text="您确定花费2元购买22点生命吗？";
		shopnumber ="2";
		
	}
	public void shopthree ()
	{
		isshopPanl.SetActive (true);
		isshopPanltext.text="您确定花费4元购买45点生命吗？";
		shopnumber ="3";
		
	}
	public void shopfour ()
	{
		isshopPanl.SetActive (true);
		isshopPanltext.text="您确定花费6元购买70点生命吗？";
		shopnumber ="4";
	}
	public void shopfive ()
	{
		isshopPanl.SetActive (true);
		isshopPanltext.text="您确定花费8元购买100点生命吗？";
		shopnumber ="5";
		
	}
	
	public void NoPay ()
	{
		isshopPanl.SetActive (false);
	}
	
	public void quitShop ()
	{
		// With lives left the shop closes and play resumes; with none, leaving ends the run in the
		// GameOver scene.
		if (ChangeScore.live > 0)
		{
			shopPanl.SetActive (false);
			Time.timeScale = 1;
			HeroTouchMove.canTouch = true;
		}
		else
		{
			Application.LoadLevel("GameOver");
			Debug.Log("Over");
		}
	}
	
	public void ShopButtonOnclick()
	{
		shopPanl.SetActive (true);
		Time.timeScale = 0;
		HeroTouchMove.canTouch = false;
	}

	public void buttonliveclick()
	{
		// Spends one stored life for one current life; with none stored the shop opens instead.
		if(PlayerPrefs.GetInt("shoplive")>=1)
		{
		PlayerPrefs.SetInt("shoplive", PlayerPrefs.GetInt("shoplive")-1);
		ChangeScore.live++;
		}
		else
		{
		ShopButtonOnclick();
		}

	}

	public void shifoupay()
	{
		switch (shopnumber) 
		{
		case "1":

			PlatformConnectManager.Instance.Pay("1");
			break;
		case "2":

			PlatformConnectManager.Instance.Pay("2");
			break;
		case "3":

			PlatformConnectManager.Instance.Pay("3");
			break;
		case "4":

			PlatformConnectManager.Instance.Pay("4");
			break;
		case "5":

			PlatformConnectManager.Instance.Pay("5");
			break;

		}
		
		isshopPanl.SetActive (false);
	}
	
	void OnPayCBFunc( PlatformConnectManager.PayResult result )
	{
		// The pack is read from shopnumber at callback time, so the pack last selected is the one
		// credited. Pack amounts are 1, 22, 45, 70 and 100 lives.
		if( result == PlatformConnectManager.PayResult.Success )
		{
			if (shopnumber == "1")
			{
				if( ChangeScore.live>0)
				{
					PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+1);
				}
				else
				{
					ChangeScore.live += 1;
				}
				
			}
			
			if (shopnumber == "2")
			{
				if( ChangeScore.live>0)
				{
					PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+22);
				}
				else
				{
					ChangeScore.live += 22;
				}
			}
			
			if (shopnumber == "3")
			{
				if( ChangeScore.live>0)
				{
					PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+45);
				}
				else
				{
					ChangeScore.live += 45;
				}
				
			}
			
			if (shopnumber == "4")
			{
				if( ChangeScore.live>0)
				{
					PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+70);
				}
				else
				{
					ChangeScore.live += 70;
				}
			}
			
			if (shopnumber == "5")
			{
				if( ChangeScore.live>0)
				{
					PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+100);
				}
				else
				{
					ChangeScore.live += 100;
				}
			}
		}
	}
}
