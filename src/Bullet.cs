/*
 * Flies a rocket along +z at speed units a second unless paused; on touching a car it calls
 * onRocketHit and destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public float speed = 20f;
	
	Vector3 direction = new Vector3(0f, 0f, 1f);
	
	// Update is called once per frame
	void Update () {
		if(!TheGameManager.instance.isPaused){
			transform.position += direction * speed * Time.deltaTime;
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		Car car = collision.collider.GetComponent<Car>();
		if(car != null){
			car.onRocketHit();
			Destroy(gameObject);
		}
	}
}
