using UnityEngine;

/// <summary>
/// Steering wheel: while the finger that went down on this GUITexture stays down, angle is how far
/// that finger has turned around the wheel's centre, in degrees, clockwise positive, within -360 to
/// 360. It is 0 again once that finger lifts.
/// </summary>
public class rotatingGuiTexture : MonoBehaviour
{
	public float angle;
	int fingerId=-1;
	float lastAngle;

	// Update is called once per frame
	void Update ()
	{
		bool held=false;
		for(int i=0;i<Input.touchCount;i++)
		{
			Touch touch=Input.GetTouch(i);
			if(touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled)
			{
				continue;
			}
			if(fingerId==-1 && touch.phase==TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				fingerId=touch.fingerId;
				lastAngle=AngleOf(touch.position);
			}
			if(touch.fingerId==fingerId)
			{
				held=true;
				// Atan2 counts counter-clockwise, so the turn is taken the other way round; a step
				// across the left side is taken the short way.
				angle=Mathf.Clamp(angle+Mathf.DeltaAngle(AngleOf(touch.position),lastAngle),-360,360);
				lastAngle=AngleOf(touch.position);
			}
		}
		if(!held)
		{
			fingerId=-1;
			angle=0;
		}
	}

	/// <summary>
	/// Direction of a screen point from the wheel's centre, in degrees counter-clockwise from the right.
	/// </summary>
	float AngleOf(Vector2 point)
	{
		Rect inset=guiTexture.pixelInset;
		float x=point.x-(transform.position.x*Screen.width+inset.x+inset.width/2);
		float y=point.y-(transform.position.y*Screen.height+inset.y+inset.height/2);
		return Mathf.Atan2(y,x)*Mathf.Rad2Deg;
	}
}
