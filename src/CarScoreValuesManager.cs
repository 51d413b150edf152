/*
 * Shows a car's score by cloning the scoreValue template at a position with the text "+" and the
 * value, such as "+20"; the last one awoken is instance.
 */
using UnityEngine;

public class CarScoreValuesManager : MonoBehaviour {
	public static CarScoreValuesManager instance;
	
	public ScoreValue scoreValue;
	
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	public void addScoreValue(int value, Vector3 position) {
		ScoreValue score = Instantiate(scoreValue);
		score.transform.position = position;
		score.GetComponent<TextMesh>().text = "+" + value;
	}
}
