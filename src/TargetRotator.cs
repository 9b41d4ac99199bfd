/*
 * Moves this object to a random point inside the box between min and max. Before each jump it
 * waits a fresh random delay between minDelayTime and maxDelayTime.
 */
using UnityEngine;

public class TargetRotator : MonoBehaviour
{
	public Vector3 min;
	public Vector3 max;
	public float minDelayTime;
	public float maxDelayTime;

	float delayTime;
	float lastChangeTime ;

	
	// Use this for initialization
	void Start () {
		lastChangeTime=Time.timeSinceLevelLoad;
		delayTime= Random.Range(minDelayTime,maxDelayTime) ;
	}
	
	// Update is called once per frame
	void LateUpdate () {


			if(lastChangeTime+delayTime < Time.timeSinceLevelLoad)
			{
				lastChangeTime=Time.timeSinceLevelLoad;
				delayTime= Random.Range(minDelayTime,maxDelayTime) ;
				transform.position=new Vector3(	 Random.Range(min.x,max.x), Random.Range(min.y,max.y),Random.Range(min.z,max.z));
			}
	}
}
