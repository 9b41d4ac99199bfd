using UnityEngine;

/// <summary>
/// Collision hook that matches only the object named "SUV" and takes no action on it.
/// </summary>
public class CarDamage : MonoBehaviour
{

	// Use this for initialization
	void  Start ()
	{
	}
	
	// Update is called once per frame
	void  Update ()
	{
	}
	
	public void  OnCollisionEnter (Collision other)
	{
		if (other.gameObject.name == "SUV")
		{
		}	
	}
}
