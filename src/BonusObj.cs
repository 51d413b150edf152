/*
 * Base class for pickups. On the first collision with an object tagged Player, it fires the
 * GoSmall animator trigger and calls the overridable onPlayerCollision hook. Later touches do
 * nothing.
 */
using UnityEngine;

public class BonusObj : MonoBehaviour {

	bool taked = false;
	
	protected int goSmallState = Animator.StringToHash ("GoSmall");
	
	// Use this for initialization
	protected virtual void Start () {
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		if(!TheGameManager.instance.isPaused){
		}
	}
	
	protected virtual void OnCollisionEnter(Collision collision) {
		Collider col = collision.collider;
		if(col.transform.tag == "Player"){
			if(!taked){
				GetComponent<Animator>().SetTrigger(goSmallState);
				onPlayerCollision ();
			}
			// This is set after the check, so the hook and the trigger run once per pickup.
			taked = true;
		}
	}
	
	protected virtual void onPlayerCollision(){}
	
	public void destroyGameObject() {
		Destroy(gameObject);
	}
}
