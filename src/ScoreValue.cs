using UnityEngine;

public class ScoreValue : MonoBehaviour {

    // Use this for initialization
    void Start()
    {   }

    // Update is called once per frame
    void Update()
    {
        // Moves toward negative z at the player's current speed, so the score label closes in as fast
        // as the player runs.
        transform.position += new Vector3(0, 0, -1) * Time.deltaTime * Player.instance.speed;
     }
}
