/*
 * Spins its object every frame about an axis at a fixed degrees-per-second rate, and can randomize
 * that axis once at start.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour {
	
	public bool randomVect = false;
	public Vector3 rotationVect = new Vector3 (0,0,1);
	public float rotationSpeed = 100;
	public bool localRotation = true;

	// Use this for initialization
	void Start () {
		
		if (randomVect)
		{
            // Each component is drawn between zero and its configured value and then gets a random
            // sign, so a configured x of 2 yields anything from -2 to 2.
            float x = Random.Range(0, rotationVect.x);
            float y = Random.Range(0, rotationVect.y);
            float z = Random.Range(0, rotationVect.z);

            if (Random.value < 0.5f) x = -x;
            if (Random.value < 0.5f) y = -y;
            if (Random.value < 0.5f) z = -z;

            rotationVect = new Vector3(x, y, z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Angle scales by frame time, so a speed of 100 turns 100 degrees per second at any frame
		// rate.
		if(localRotation)
			transform.Rotate(rotationVect, rotationSpeed * Time.deltaTime,Space.Self);
		else
			transform.Rotate(rotationVect, rotationSpeed * Time.deltaTime,Space.World);
	}
}
