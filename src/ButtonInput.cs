/*
 * Sets isActive each frame from touch input: true while a touch that has not ended lies over this
 * object's GUI texture, otherwise false. With two or more touches only the first two are checked,
 * the second one first.
 */
using UnityEngine;

public class ButtonInput : MonoBehaviour
{
	public bool isActive;

	// Use this for initialization
	void  Start ()
	{
	
	}
	
	// Update is called once per frame
	void  Update ()
	{
if((Input.touchCount>1))
			{
				if (guiTexture.HitTest (Input.GetTouch(1).position ) && Input.GetTouch(1).phase != TouchPhase.Ended)
				{
					isActive=true;
				}
				else if (guiTexture.HitTest (Input.GetTouch(0).position ) && Input.GetTouch(0).phase != TouchPhase.Ended)
				{
					isActive=true;
				}
				else
				{
					isActive=false;	
				}
			}
		else if (Input.touchCount>0)
		{
				if (guiTexture.HitTest (Input.GetTouch(0).position ))
				{
					if (Input.GetTouch(0).phase != TouchPhase.Ended)
					{					
						isActive=true;
					}
					else
					{
						isActive=false;	
					}
				}
				else
				{
						isActive=false;	
				}
		}
		else
		{
			isActive=false;	
		}


	}
}
