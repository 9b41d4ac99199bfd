/*
 * Holds level progress shared across scripts as one lazily created instance: the rebel kill count,
 * time remaining and a game state code. Dropping the instance makes the next GetInstance start
 * from zeroed values.
 */
using UnityEngine;

public class Communicator
{
	public static Communicator  instance;
	public int numberOfRebelsDestroyed=0;

	public float timeRemaining=0;
	public int gameState=0;											//		0 = InLevel 1=GameComplete 2=GameFailed 3=Paused 4 = LevelComplete  


	private Communicator ()
	{
	}
	
	public static Communicator  GetInstance()
	{
		if (instance == null)
		{
			instance = new Communicator();	
			instance.LoadDataFromFile ();			
		}
	    return instance;
	 }
	 public void DestroyInstance()
	 {
		instance=null;
	 }

	 public void SaveDataToObject()
	 {

	 }
	public void SaveDataToFile()
	 {

	 }
	 public void LoadDataFromFile()
	 {
		
		
		
	 }
}
