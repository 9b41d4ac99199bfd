/*
 * Runs the end-of-level screen. Start sizes the title text and three square buttons from the
 * screen width. Each LateUpdate then checks whether the first touch ends over a button. Every
 * button drops the shared Communicator before loading a scene, so the next scene starts with a
 * fresh kill count and game state.
 */
using UnityEngine;

public class GameEndGuiManager : MonoBehaviour {
Communicator stats;	
	
public GUIText levelComplete;

public GUITexture restart;
public GUITexture mainMenu;
public GUITexture nextLevel;




	
	// Use this for initialization
	void Start () 
	{
		stats = Communicator.GetInstance();
		levelComplete.fontSize=Mathf.RoundToInt(Screen.width/15f);									
		levelComplete.text="Level "+Application.loadedLevel +" Complete";

		restart.pixelInset=new Rect(0,0,Screen.width/7.5f,Screen.width/7.5f);
		mainMenu.pixelInset=new Rect(0,0,Screen.width/7.5f,Screen.width/7.5f);
		nextLevel.pixelInset=new Rect(0,0,Screen.width/7.5f,Screen.width/7.5f);

	}
	
	// Update is called once per frame
	void LateUpdate () {			
			if(Input.touchCount>0 )
			{
				if (restart.HitTest (Input.GetTouch(0).position ))
				{
			 	 if (Input.GetTouch(0).phase == TouchPhase.Ended)
				  {
					stats.DestroyInstance ();
					Application.LoadLevel(Application.loadedLevel);						
				  }						
				}							
				if (mainMenu.HitTest (Input.GetTouch(0).position ))
				{
			 	 if (Input.GetTouch(0).phase == TouchPhase.Ended)
				  {
					stats.DestroyInstance ();					
					Application.LoadLevel(0);					
				  }						
				}						
				if (nextLevel.HitTest (Input.GetTouch(0).position ))
				{
			 	 if (Input.GetTouch(0).phase == TouchPhase.Ended)
				  {
					stats.DestroyInstance ();
					// Scene 10 wraps back to scene 1 rather than advancing, while the main menu
					// button loads scene 0.
					if(Application.loadedLevel==10)
					{
					Application.LoadLevel(1);
					}
					else
					{
					Application.LoadLevel(Application.loadedLevel+1);
					}
				  }						
				}
			}
	
	}
}
