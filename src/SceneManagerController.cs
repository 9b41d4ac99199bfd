/*
 * Runs an in-level screen. Start stores this scene as the last loaded level, sizes the HUD, pause
 * menu and buttons from the screen, restores the saved camera and caches ads. LateUpdate first
 * checks whether all rebels are destroyed and handles Escape. It then routes the first touch's end
 * to pause, camera cycling, and either the pause menu buttons or, when that menu is hidden, the
 * flip button. Last, it refreshes the kill counter. Level progress is kept in PlayerPrefs and the
 * kill count in the shared Communicator.
 */
using UnityEngine;
using System.Collections;

public class SceneManagerController : MonoBehaviour {
Communicator stats;
	
public GUIText banditsKilledText;
/// <summary>
/// Number of rebels to destroy; the level completes when the shared kill count equals it exactly.
/// </summary>
public int numberOfRebels;


public GUITexture pauseButton;
public GameObject  HUD;

public GUITexture resume;
public GUITexture mainMenu;

public GUITexture steeringMode;
public GUITexture buttonMode;
public GUITexture accelerometerMode;


public GameObject  pauseMenu;

public GUITexture flip;
public GameObject player;

public GameObject gameEndManager;

public GUITexture cameraChange;
/// <summary>
/// Holds three cameras; the PlayerPrefs key camera picks which one, index 0 to 2, is active.
/// </summary>
public GameObject [] cameras;

public GameObject admobObject;
	
	void  Start ()
	{
		stats = Communicator.GetInstance();
		if(admobObject == null)
		{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
		}
		
		PlayerPrefs.SetInt ("lastloadedLevel",Application.loadedLevel);
		PlayerPrefs.Save ();

		
		banditsKilledText.fontSize=Mathf.RoundToInt(Screen.width/40f);
		pauseButton.pixelInset=new Rect(0,0,Screen.width/20f,Screen.width/20f);

		mainMenu.pixelInset=new Rect(0,0,Screen.width/5.33f,Screen.height/12.8f);	
		resume.pixelInset=new Rect(0,0,Screen.width/5.33f,Screen.height/12.8f);	

		steeringMode.pixelInset=new Rect(0,0,Screen.width/4.6153f,Screen.height/5.565f);	
		buttonMode.pixelInset=new Rect(0,0,Screen.width/4.6153f,Screen.height/5.565f);	
		accelerometerMode.pixelInset=new Rect(0,0,Screen.width/4.6153f,Screen.height/5.565f);	

		flip.pixelInset=new Rect(0,0,Screen.width/20f,Screen.width/20f);
		cameraChange.pixelInset=new Rect(0,0,Screen.width/19.2f,Screen.width/19.2f);
		player= GameObject.FindGameObjectWithTag ("Player");
		SetCamera ();

		CacheAllAds();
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
	void  LateUpdate ()
	{

		// Setting gameState to 4 makes LevelComplete run once, not on every frame after the last
		// kill.
		if(stats.numberOfRebelsDestroyed==numberOfRebels && stats.gameState!=4)
		{			
			stats.gameState=4;
			LevelComplete ();
		}
		
		// Escape leaves to scene 0 with shared state dropped and time running again, as it may be
		// pressed while paused.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			stats.DestroyInstance();					
			Time.timeScale=1;
			Application.LoadLevel(0);
		}	
		if (Input.touchCount>0 )
		{
				if (pauseButton.HitTest (Input.GetTouch(0).position ))
				{
				  if (Input.GetTouch(0).phase == TouchPhase.Ended )
				  {
					PauseButtonPressed ();
				  }						
				}			

				if (cameraChange.HitTest (Input.GetTouch(0).position ))
				{
				  if (Input.GetTouch(0).phase == TouchPhase.Ended )
				  {

					// Cycles the saved camera 0 to 1, 1 to 2 and 2 back to 0, enabling only the
					// chosen one, and saves the choice so SetCamera restores it on the next load.
					if(PlayerPrefs.GetInt ("camera",0)==0)
					{
						cameras[0].SetActive( false);
						cameras[1].SetActive( true);	
						cameras[2].SetActive( false);
						PlayerPrefs.SetInt ("camera",1);						
					}
					else if(PlayerPrefs.GetInt ("camera",0)==1)
					{
						cameras[0].SetActive( false);
						cameras[1].SetActive( false);
						cameras[2].SetActive( true);	
						PlayerPrefs.SetInt ("camera",2);						
					}
					else if(PlayerPrefs.GetInt ("camera",0)==2)
					{
						cameras[0].SetActive( true);
						cameras[1].SetActive( false);
						cameras[2].SetActive( false);	
						PlayerPrefs.SetInt ("camera",0);							
					}
					PlayerPrefs.Save ();
				  }						
				}	

			// While paused, the touch goes to the control-mode and menu buttons; the flip button
			// is checked only when the pause menu is hidden.
			if(pauseMenu.activeSelf)
			{			
				if (steeringMode.HitTest (Input.GetTouch(0).position ))
				{
				  if (Input.GetTouch(0).phase == TouchPhase.Ended )
				  {
				 gameObject.GetComponent<VehicleControlsHUD> ().SteeringHandelingMode ();
				  }						
				}					
				
				if (buttonMode.HitTest (Input.GetTouch(0).position ))
				{
				  if (Input.GetTouch(0).phase == TouchPhase.Ended )
				  {
				   gameObject.GetComponent<VehicleControlsHUD> ().ArrowsHandelingMode ();
				  }						
				}
				
				if (accelerometerMode.HitTest (Input.GetTouch(0).position ))
				{
				  if (Input.GetTouch(0).phase == TouchPhase.Ended )
				  {
				   gameObject.GetComponent<VehicleControlsHUD> ().AccelerometerHandelingMode ();
				  }						
				}
				
				
				if (resume.HitTest (Input.GetTouch(0).position ))
				{
				  if (Input.GetTouch(0).phase == TouchPhase.Ended )
				  {
				 ResumeButtonPressed ();
				  }						
				}				
				if (mainMenu.HitTest (Input.GetTouch(0).position ))
				{
				  if (Input.GetTouch(0).phase == TouchPhase.Ended )
				  {
				  stats.DestroyInstance();					
				  // Pressed while paused, so time runs again before the main menu, scene 0, loads.
				  Time.timeScale=1;
				  Application.LoadLevel(0);
				  }						
				}				
			}
			else if (flip.HitTest (Input.GetTouch(0).position ))
			{
			  if (Input.GetTouch(0).phase == TouchPhase.Ended )
			  {
			 	FlipTheCar ();
			  }						
			}
		}
		banditsKilledText.text="Bandits Destroyed "+stats.numberOfRebelsDestroyed +"/"+numberOfRebels;	
	}

	public void PauseButtonPressed() 
	{	
		 stats.gameState=3;
		 // timeScale 0 freezes physics and time-based movement while the pause menu is up; resume,
		 // the main menu button and Escape each set it back to 1.
		 Time.timeScale=0;
		 HUD.gameObject.SetActive (false);
		 pauseMenu.gameObject.SetActive (true);
		
	}
	
	public void ResumeButtonPressed() 
	{	
		 stats.gameState=0;
		 Time.timeScale=1;
		 HUD.gameObject.SetActive (true);
		 pauseMenu.gameObject.SetActive (false);
		
	}


	public void FlipTheCar() 
	{
		 // Lifts the player 5 units and resets its rotation, so a car at y 2 lying on its side is
		 // placed at y 7 with all angles zero.
		 player.transform.position=new Vector3(player.transform.position.x,player.transform.position.y+5,player.transform.position.z);		
         player.transform.eulerAngles=new Vector3(0,0,0);
	}

	public void LevelComplete()
	{
		Debug.Log ("show Level COmplete");
		// levelCompleted only grows: finishing scene 3 stores 4 unless a higher value is already
		// saved, and level-select buttons compare their labels with it.
		if(PlayerPrefs.GetInt ("levelCompleted") < (Application.loadedLevel+1))
		{
		PlayerPrefs.SetInt ("levelCompleted",Application.loadedLevel+1);
		}
		PlayerPrefs.Save ();
		gameEndManager.SetActive (true) ;
		HUD.gameObject.SetActive (false);
		// Started by name, so the ShowGameCompleteAd coroutine shows the level-complete ad after a
		// 0.01 second wait.
		StartCoroutine("ShowGameCompleteAd");
	}
	
	public void SetCamera()
	{
		// A missing key reads as 0; a value outside 0 to 2 leaves every camera as it is.
		if(PlayerPrefs.GetInt ("camera",0)==0)
		{
			cameras[0].SetActive( true);
			cameras[1].SetActive( false);	
			cameras[2].SetActive( false);						
		}
		else if(PlayerPrefs.GetInt ("camera",0)==1)
		{
			cameras[0].SetActive( false);
			cameras[1].SetActive( true);	
			cameras[2].SetActive( false);							
		}
		else if(PlayerPrefs.GetInt ("camera",0)==2)
		{
		    cameras[0].SetActive( false);
			cameras[1].SetActive( false);
			cameras[2].SetActive( true);						
		}
	}
	
		IEnumerator  delayAd (){
			
				yield return new WaitForSeconds (0.01f);	
			
				if(PlayerPrefs.GetInt ("count",0)%7==0)
				{
				}
				
				PlayerPrefs.SetInt ("count",PlayerPrefs.GetInt ("count",0) +1 );
				PlayerPrefs.Save ();
	}	
	
	
	//-----------------------------ADMOB FUNCTIONS--------------------
		public void CacheAllAds()
		{
		
			// Ad helpers send their message only when the ads object is known; otherwise they
			// search for it by tag and skip this request.
			if(admobObject!=null)
			{
			admobObject.SendMessage("CacheInterstitialNew");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
		
		public void ShowLevelCompleteAd()
		{
			if(admobObject!=null)
			{
			admobObject.SendMessage("ShowAdsLevelComplete");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
		
		public void ShowLevelFailedAd()
		{
			if(admobObject!=null)
			{
			admobObject.SendMessage("ShowAdsGameOver");
			}
			else
			{
			admobObject=GameObject.FindGameObjectWithTag("adsObject");
			}
		}
		
		public IEnumerator  ShowGameCompleteAd (){			
				yield return new WaitForSeconds (0.01f);		
				ShowLevelCompleteAd ();
	}	
		public IEnumerator  ShowGameOverAd (){			
				yield return new WaitForSeconds (0.01f);		
				ShowLevelFailedAd ();
	}	
}
