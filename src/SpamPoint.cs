using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it can only serve as a tag or marker on a scene object.
/// </summary>
public class SpamPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
