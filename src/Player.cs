/*
 * Records crashes and spends rockets: touching a car or obstacle sets isCollided, which nothing
 * here clears, and each fire press with rockets left clones currentBulletType at the player's
 * position and takes one. The last player awoken becomes instance.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public static Player instance;
	
	public float speed = 10f;
	
	public bool isCollided = false;
	
	public Collider collider;
	
	public Bullet currentBulletType;
	public int bulletsNo = 0;
	
	// Use this for initialization
	void Awake () {
		instance = this;
		collider = GetComponent<Collider>();
	}
	
	void OnCollisionEnter(Collision collision) {
		Collider col = collision.collider;
		if(col.GetComponent<Car>() != null || col.GetComponent<Obstacle>() != null){
			isCollided = true;
		}
	}
	
	public void onFireButton() {
		if(bulletsNo > 0){
			Bullet bullet = Instantiate(currentBulletType);
			bullet.transform.position = transform.position;
			bulletsNo--;
		}
	}
}
