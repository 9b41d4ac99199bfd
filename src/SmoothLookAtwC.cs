using UnityEngine;

/// <summary>
/// Steers the attached car toward temp's heading, scaling steering and capping it at full lock.
/// </summary>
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
			
			// Heading gaps inside ±25 degrees map to steerInput 0.04 per degree, e.g. 10 degrees
			// gives 0.4.
			if(temp.transform.localEulerAngles.y-transform.eulerAngles.y<25 && temp.transform.localEulerAngles.y-transform.eulerAngles.y  >0)
			{
				gameObject.GetComponent<CarControllerV1_8>().steerInput =0.04f*(temp.transform.localEulerAngles.y-transform.eulerAngles.y) ;	
			}
			
			else if(temp.transform.localEulerAngles.y-transform.eulerAngles.y   >-25 && temp.transform.localEulerAngles.y-transform.eulerAngles.y  <0)
			{
				gameObject.GetComponent<CarControllerV1_8>().steerInput =0.04f*(temp.transform.localEulerAngles.y-transform.eulerAngles.y) ;	
			}
			else
			{
				// Larger gaps steer full lock left or right; the difference is raw euler degrees
				// with no wrap at 360.
				if(temp.transform.localEulerAngles.y-transform.eulerAngles.y  <0)
					{
					gameObject.GetComponent<CarControllerV1_8>().steerInput =-1;	
					}			
					else if(temp.transform.localEulerAngles.y-transform.eulerAngles.y  >0)
					{
					gameObject.GetComponent<CarControllerV1_8>().steerInput =1;	
					}				
			}

		}
		else
		{
			// Without a target, looks one up by the name "Target" each frame.
			target=GameObject.Find ("Target").transform;
		}
	}
	void Start()
	{
	
	}
}
