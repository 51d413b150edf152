using UnityEngine;

public class ObjDestroyer : MonoBehaviour {
	
	public float removeTime = 2f;
	float time = 0f;
	public bool startTimer = true;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(startTimer){
			time += Time.deltaTime;
			if(time > removeTime){
				Destroy(gameObject);
			}
		}
	}
}
