using UnityEngine;

public class BackgroundPlanes : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!TheGameManager.instance.isPaused){
			foreach(Transform t in transform){
				t.transform.position = new Vector3(t.position.x, t.position.y, (t.position.z - Player.instance.speed * Time.deltaTime));
				if(t.position.z <= -150){
					t.position = new Vector3(t.position.x, t.position.y, 450);
				}
			}
		}
	}
}
