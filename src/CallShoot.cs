using UnityEngine;

/// <summary>
/// Fires the attached WeaponLauncher every frame while the N key is held.
/// </summary>
public class CallShoot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey("n"))
		{
			gameObject.GetComponent<WeaponLauncher>().Shoot();
		}
	}
}
