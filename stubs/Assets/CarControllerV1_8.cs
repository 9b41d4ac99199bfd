// Stand-in for the car physics package's controller: no physics, the car drives along its heading.
using UnityEngine;

public class CarControllerV1_8 : MonoBehaviour
{
	public float motorInput;
	public float steerInput;
	public bool andHandBrake;
	public float topSpeed = 20;
	// Degrees a second for each unit of speed at full lock.
	public float turnRate = 4;
	public float speed;

	void Update()
	{
		steerInput = Mathf.Clamp(steerInput, -1, 1);
		speed = andHandBrake ? 0 : motorInput * topSpeed;
		transform.Rotate(0, steerInput * speed * turnRate * Time.deltaTime, 0);
		transform.position += transform.forward * (speed * Time.deltaTime);
	}
}
