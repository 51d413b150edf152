/*
 * Traffic car that, each unpaused frame, moves along its direction by the player's speed plus or
 * minus its own, depending on band, and is destroyed once past z = -5. On player contact it is
 * knocked along its direction at four times its speed and stops moving by itself. A rocket hit
 * attaches the shared flame prefab, starts its ObjDestroyer timer and awards its score only once.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public Vector3 direction = Vector3.zero;
	public float speed = 1f;
	
	public float scorePositionY = 0.6f;
	
	Rigidbody rigidBody;
	Collider collider;
	
	public int bandNo = 0;
	
	public int scoreValue = 20;
	
	static GameObject flameTypeGO;
	
	public bool isHitByRocket = false;
	
	// Use this for initialization
	void Start () {
		rigidBody = GetComponent<Rigidbody>();
		collider = GetComponent<Collider>();
		if(flameTypeGO == null){
			flameTypeGO = Resources.Load("Prefabs/Emitters/Flames/Flame1World") as GameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!TheGameManager.instance.isPaused){
			move ();
			checkForAutoDestroy();
		}
	}
	
	void move(){
		if(!Player.instance.isCollided){
			// Bands 0 and 1, which setCarBand turns by 180 degrees, close in at player plus car
			// speed: with player 10 and car 2 that is 12 units/s. Other bands close in at 8.
			if(bandNo == 0 || bandNo == 1){
				transform.position += direction * Time.deltaTime * (Player.instance.speed + speed);
			}else{
				transform.position += direction * Time.deltaTime * (Player.instance.speed - speed);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		Collider col = collision.collider;
		if(col == Player.instance.collider){
			rigidBody.velocity = (direction * speed * 4f);
			direction = Vector3.zero;
		}
	}
	
	public void setCarBand(int band){
		bandNo = band;
		direction = new Vector3(0f, 0f, -1f);
		if((band == 0) || (band == 1)){
			transform.Rotate(new Vector3(0f, 180f, 0f));
		}
	}
	
	void checkForAutoDestroy(){
		if(this.transform.position.z < -5f){
			 Destroy(gameObject);
		}
	}
	
	public void onRocketHit() {
		print ("### car - on rocket hit");
		addFlame();
		GetComponent<ObjDestroyer>().startTimer = true;
		if(!isHitByRocket){
			CarScoreValuesManager.instance.addScoreValue(scoreValue, new Vector3(transform.position.x, scorePositionY, transform.position.z));
		}
		isHitByRocket = true;
	}
	
	void addFlame(){
		GameObject flame = Instantiate(flameTypeGO) as GameObject;
		flame.transform.parent = transform;
		flame.transform.localPosition = Vector3.zero;
	}
}
