using UnityEngine;

public class BonusCoint : BonusObj {

	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update () {
		if(!TheGameManager.instance.isPaused){
			base.Update();
		}
	}
}
