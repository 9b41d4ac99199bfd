/*
 * Gives a rebel car health that drops 10 per bullet hit and shows its health bar only while the
 * car is rendered. At zero health it stops the engine and throws the car up with an explosion.
 * Three seconds later it counts the kill in the shared Communicator and removes the car, its
 * parent and the temp object its steering follows.
 */
using UnityEngine;

public class TakeDamage : MonoBehaviour {	
	Communicator stats;	
	public GameObject explostionParticle;
	public float upwardForce;
	/// <summary>
	/// Makes the death sequence run once and starts the three-second wait before removal.
	/// </summary>
	bool destroyed=false;
	
	public float startTime=0;
	
	public GameObject healthBar;
	public int health=100;
	// Use this for initialization
	void Start () {
			stats = Communicator.GetInstance();

				
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
        if(gameObject.renderer.isVisible && healthBar.gameObject.activeSelf==false )
		{
			healthBar.gameObject.SetActive(true);
		}
        else if( gameObject.renderer.isVisible==false && healthBar.gameObject.activeSelf==true )
		{
			healthBar.gameObject.SetActive(false);
		}

		if (health <= 0 && destroyed==false)
		{
			transform.GetComponent<CarControllerV1_8>().motorInput=0;	
			transform.GetComponent<CarControllerV1_8>().enabled=false;
			
			transform.rigidbody.AddForce (0,upwardForce,0);
			transform.Rotate (270,0,270);
			Instantiate (explostionParticle, transform.position, explostionParticle.transform.rotation);
			
			destroyed=true;					
			startTime= Time.timeSinceLevelLoad;	
		}
		
		if (destroyed==true && startTime+3<Time.timeSinceLevelLoad)
		{
			gameObject.GetComponent<SmoothLookAtwC>().enabled=false;
			Destroy (gameObject.GetComponent<SmoothLookAtwC>().temp.gameObject);
			stats.numberOfRebelsDestroyed++;
			Destroy (transform.parent.gameObject);
			Destroy (gameObject);
		}
	}
	
	public void  OnCollisionEnter ( Collision other  )
	{    
			if(other.collider.tag=="Bullet")
			{
				health=health - 10;
				healthBar.GetComponent<EnergyBar>().valueCurrent=health;
			}
	}
	
}
