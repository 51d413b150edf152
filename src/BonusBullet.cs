/*
 * Pickup that moves toward the camera along negative z at the player's speed while unpaused. On
 * its first player contact it sets the player's bullet type and adds its bulletsNo to the player's
 * current count.
 */
using UnityEngine;

public class BonusBullet : BonusObj {
	
	public Bullet bulletType;
	
	public int bulletsNo;
	
	Vector3 direction = new Vector3(0f, 0f, -1f);
	
	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update () {
		if(!TheGameManager.instance.isPaused){
			base.Update();
			transform.position += direction * Player.instance.speed * Time.deltaTime;
		}
	}
	
	protected override void onPlayerCollision(){
		Player.instance.currentBulletType = bulletType;
		Player.instance.bulletsNo += bulletsNo;
	}
}
