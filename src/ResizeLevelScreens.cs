/*
 * Makes one level-select button. Start marks it unlocked by tinting it green when its label number
 * is at or below the stored levelCompleted, and scales the button and label to the screen.
 * LateUpdate loads the matching scene when a touch ends on a green button.
 */
using UnityEngine;

public class ResizeLevelScreens : MonoBehaviour {
	Communicator stats;	

	// Use this for initialization
	void Start () {
		// levelCompleted is raised to at least 1, so the button labelled 1 is always unlocked.
		if(PlayerPrefs.GetInt ("levelCompleted") <1)
		{
		PlayerPrefs.SetInt ("levelCompleted",1);
		PlayerPrefs.Save ();
		}
		if(int.Parse(transform.GetComponentInChildren<GUIText>().text) <=PlayerPrefs.GetInt ("levelCompleted"))
		{
		 guiTexture.color=Color.green;	
		}
		
		stats = Communicator.GetInstance();		
		gameObject.guiTexture.pixelInset=new Rect(0,0,Screen.width/15f,Screen.width/15f);
		
		if(transform.GetChild(0).gameObject.guiText.pixelOffset.x==10)
		{
		transform.GetChild(0).gameObject.guiText.pixelOffset=new Vector2(Screen.width/48f,Screen.width/48f);
		}
		else if(transform.GetChild(0).gameObject.guiText.pixelOffset.x==6)
		{
		transform.GetChild(0).gameObject.guiText.pixelOffset=new Vector2(Screen.width/80f,Screen.width/48f);
		}		
		else if(transform.GetChild(0).gameObject.guiText.pixelOffset.x==4)
		{
		transform.GetChild(0).gameObject.guiText.pixelOffset=new Vector2(Screen.width/120f,Screen.width/48f);
		}		
		
		transform.GetChild(0).gameObject.guiText.fontSize=Mathf.RoundToInt(Screen.width/60f);
		
	}
	
	// Update is called once per frame
		void Update () {
		
		
	}
	
void LateUpdate()
	{
		if(Input.touchCount>0 )
		{
		if (guiTexture.HitTest (Input.GetTouch(0).position ))
		{
		  if (Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.color==Color.green)
		  {
			
			// The object's name is a number and the loaded scene is one higher, so the object
			// named 3 loads scene 4.
			Application.LoadLevel(int.Parse(transform.gameObject.name)+1);
		 
		  }						
		}				
		
		}
	}
}
