using UnityEngine;

public class GameUtils : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static float calculatePercentage(float value, float percentageVal){
		return percentageVal / (value / 100);
	}
	
	public static int getMinuteFromTime(float time){
		return (int)time / 60;
	}
	
	public static int getSecondFromTime(float time){
		return  (int)time % 60;
	}
}
