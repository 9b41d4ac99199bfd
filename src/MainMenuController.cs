/*
 * Drives the main menu. Start finds the ads object by tag, sizes the buttons from the screen,
 * requests ads and then stores this scene's index as the last loaded level. LateUpdate sends the
 * first touch to a handler chosen by gameState. Update keeps searching for the ads object until it
 * exists, then caches an interstitial.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
Communicator stats;	


	public GUITexture play;
	public GUITexture rate;
	public GUITexture moreGames;
	public GUITexture mainMenuGUI;
	
	public GameObject levels;
	public GUITexture backButton;
	
	/// <summary>
	/// Local to this menu and separate from the Communicator's gameState: 0 shows the main buttons,
	/// 1 shows the level picker.
	/// </summary>
	int gameState=0;
	
	public GUITexture background;
	
	
	public GameObject admobObject;
	
	void  Awake ()
	{
	}
	
	// Use this for initialization
	void Start () {
			
		admobObject=GameObject.FindGameObjectWithTag("adsObject");
			
		stats = Communicator.GetInstance();		
		
		
		// This check must run before Start overwrites the stored value; it passes only when the
		// key is unset, which reads as 0, or when the last scene was 0.
		if(PlayerPrefs.GetInt ("lastloadedLevel")==0)
		{
			CacheStartupAd ();	
		}
		
		
		
		CacheAllAds();
		// On a 1920x1080 screen each button is about 398 by 160 pixels.
		play.pixelInset=new Rect(0,0,Screen.width/4.8192f,Screen.height/6.751f);	
		rate.pixelInset=new Rect(0,0,Screen.width/4.8192f,Screen.height/6.751f);	
		moreGames.pixelInset=new Rect(0,0,Screen.width/4.8192f,Screen.height/6.751f);	
		
		mainMenuGUI.pixelInset=new Rect(0,0,Screen.width/5.1063f,Screen.height/1.28f);	
		
		backButton.pixelInset=new Rect(0,0,Screen.width/15f,Screen.width/15);
		background.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		
		if(PlayerPrefs.GetInt ("lastloadedLevel")==0)
		{
			ShowMainMenuAd();	
		}
		
		PlayerPrefs.SetInt ("lastloadedLevel",Application.loadedLevel);
		PlayerPrefs.Save ();

	}
	
	
	void  Update ()
	{
		if(admobObject==null)
		{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			if(admobObject!=null)
			{
			CacheAllAds ();	
			}
		}		
	}
	void LateUpdate()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		if (Input.touchCount>0 )
		{
			if (gameState==0)
			{
				MainMenuButtonActive ();
			}
			if (gameState==1)
			{
				BackButtonActive ();
			}
		}
	}
	
	void MainMenuButtonActive()
	{
		// Buttons act when the first touch ends over them; play swaps the menu for the level
		// picker and back button and sets gameState to 1, which BackButtonActive reverses.
		if (play.HitTest (Input.GetTouch(0).position ))
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
			 play.gameObject.SetActive (false);							
			 levels.SetActive (true);						
			 backButton.gameObject.SetActive (true);					
			 mainMenuGUI.gameObject.SetActive (false);						
			 gameState=1;
			}						
		}	
		if (rate.HitTest (Input.GetTouch(0).position ))
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
			  Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroadgame");
			}						
		}
		if (moreGames.HitTest (Input.GetTouch(0).position ))
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
			 ShowMoreGamesAd();
			}						
		}

	}
	void BackButtonActive()
	{
		if (backButton.HitTest (Input.GetTouch(0).position ))
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
			 play.gameObject.SetActive (true);							
			 levels.SetActive (false);						
			 backButton.gameObject.SetActive (false);					
			 mainMenuGUI.gameObject.SetActive (true);						
			 gameState=0;
			}						
		}		
	}
	
	//-----------------------------ADMOB FUNCTIONS--------------------
			public void CacheAllAds()
		{
		
			// Each ad helper sends its message only if the ads object is known; otherwise it
			// searches for the object by tag and this request is dropped.
			if(admobObject!=null)
			{
			admobObject.SendMessage("CacheInterstitialNew");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
		
		public void ShowMainMenuAd()
		{
			if(admobObject!=null)
			{
			admobObject.SendMessage("ShowAdsMainMenu");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
		public void ShowMoreGamesAd()
		{
			if(admobObject!=null)
			{
			admobObject.SendMessage("Show_More_Apps");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
		
		public void CacheStartupAd()
		{
			if(admobObject!=null)
			{
			admobObject.SendMessage("CacheChartboostStartupAd");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
		
		public void ShowStartupAd()
		{
			if(admobObject!=null)
			{
			admobObject.SendMessage("ShowChartboostStartupAd");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
}
