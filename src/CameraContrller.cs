/*
 * While unpaused, the camera follows the player on x only, keeping its own height and depth, and
 * aims at the player. After the player collides, it rises and pulls back until y reaches 5.5.
 */
using UnityEngine;

public class CameraContrller : MonoBehaviour {
	
	Player player;

	// Use this for initialization
	void Start () {
		player = Player.instance;
	}
	
	// Update is called once per frame
	void Update () {
		if(!TheGameManager.instance.isPaused){
			transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
			
			transform.LookAt(player.transform.position);
			
			if(Player.instance.isCollided){
				if(transform.position.y < 5.5f){
					transform.position += new Vector3(0f, Time.deltaTime * 3f, -Time.deltaTime * 3f);
				}
			}
		}
	}
}
