/*
 * Steers a car toward the heading of the temp transform by writing steerInput on the car
 * controller each frame. target serves only as a presence check. While target is missing, the
 * script looks up an object named Target instead of steering.
 */
using UnityEngine;

public class SmoothLookAtwC : MonoBehaviour
{

	public Transform target;
	public Transform temp;
	public float damping = 6.0f;
	public bool smooth = true;
	void Update()
	{
		if(target)
		{
			
			// Within 25 degrees either way, steering is proportional: a 10 degree gap gives 0.4
			// and a 24 degree gap gives 0.96.
			if(Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)<25 && Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)  >0)
			{
				gameObject.GetComponent<CarControllerV1_8>().steerInput =0.04f*(Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)) ;	
			}
			
			else if(Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)   >-25 && Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)  <0)
			{
				gameObject.GetComponent<CarControllerV1_8>().steerInput =0.04f*(Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)) ;	
			}
			else
			{
				// Larger gaps steer full lock left or right; the gap is taken the short way round,
				// within ±180 degrees.
				if(Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)  <0)
					{
					gameObject.GetComponent<CarControllerV1_8>().steerInput =-1;	
					}			
					else if(Mathf.DeltaAngle(transform.eulerAngles.y,temp.transform.localEulerAngles.y)  >0)
					{
					gameObject.GetComponent<CarControllerV1_8>().steerInput =1;	
					}				
			}

		}
		else
		{
			target=GameObject.Find ("Target").transform;
		}
	}
	void Start()
	{
	
	}
}
