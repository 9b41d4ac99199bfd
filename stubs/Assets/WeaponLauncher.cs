// Stand-in for the weapon package's launcher: bullets fly along the launcher's heading.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
	public float fireInterval = 0.1f;
	public float bulletSpeed = 60;
	public float bulletLife = 3;
	float nextShot;

	public void Shoot()
	{
		if (Time.time < nextShot)
			return;
		nextShot = Time.time + fireInterval;
		GameObject bullet = new GameObject("Bullet");
		bullet.tag = "Bullet";
		bullet.transform.position = transform.position;
		bullet.AddComponent<Rigidbody>().velocity = transform.forward * bulletSpeed;
		bullet.AddComponent<Collider>().radius = 0.2f;
		Destroy(bullet, bulletLife);
	}
}
