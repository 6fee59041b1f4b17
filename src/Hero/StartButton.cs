/*
 * Runs the menu-screen shop and starts the game. Pack selection and confirmation work as in the
 * in-game shop, but every successful purchase is added to the stored "shoplive" count, which the
 * game scene shows and lets the player spend. StartGame loads scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartButton : MonoBehaviour {
	
	public Text isshopPanltext;
	public GameObject isshopPanl;
	public GameObject shopPanl;
	public string shopnumber;
	
	// Use this for initialization
	void Start () {
		// Replaces whatever PayCB another script registered, so results come here while this
		// object is the last to have started.
		PlatformConnectManager.Instance.PayCB = OnPayCBFunc;
	}
	
	// Update is called once per frame
	void Update () {
	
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
		shopPanl.SetActive (false);
	}
	public void shopPanlbutton ()
	{
		shopPanl.SetActive (true);
	}
	
	/// <summary>
	/// A shopnumber outside 1 to 5, including an unset null, sends no payment but still closes the
	/// confirmation panel.
	/// </summary>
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
	
	/// <summary>
	/// Failure, Cancel and None results change nothing; only Success credits the selected pack.
	/// </summary>
	void OnPayCBFunc( PlatformConnectManager.PayResult result )
	{
		if( result == PlatformConnectManager.PayResult.Success )
		{
			if (shopnumber == "1")
			{
				PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+1);
			}
			
			
			if (shopnumber == "2")
			{
				PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+22);
			}
			
			
			if (shopnumber == "3")
			{
				PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+45);
			}
			
			
			if (shopnumber == "4")
			{
				PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+70);
			}
			
			
			if (shopnumber == "5")
			{
				PlayerPrefs.SetInt("shoplive",PlayerPrefs.GetInt("shoplive")+100);
			}
		}
	}

	public void StartGame()
	{
		Application.LoadLevel (1);
	}
}
