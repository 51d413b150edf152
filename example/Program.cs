// The host's part of the engine: registers level 0 as its scene holds it, loads it, steps frames of 0.02 s,
// presses the buttons as the player would and prints what the game's objects show.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Set by the level builder on each load of level 0; null until LoadLevel runs.
Car target = null, crasher = null;
CameraContrller camera = null;
Gradient label = null;
// Adds T to a new object at the position; the engine runs its Awake and Start on the next Step.
T make<T>(float x = 0f, float y = 0f, float z = 0f) where T : Component, new() {
	var go = new GameObject();
	go.transform.position = new Vector3(x, y, z);
	return go.AddComponent<T>();
}
// Adds T beside c and returns the new component, not c, which is why the result can be set up
// directly, as with ObjDestroyer below.
T with<T>(Component c) where T : Component, new() => c.gameObject.AddComponent<T>();
Car car(int band, float x, float z) {
	var c = make<Car>(x, 0f, z);
	c.setCarBand(band);
	with<Collider>(c);
	with<Rigidbody>(c);
	with<ObjDestroyer>(c).startTimer = false;
	return c;
}
UnityEngine.SceneManagement.SceneManager.levels.Add(() => {
	var manager = make<TheGameManager>();
	manager.muteButton = make<Button>();
	manager.soundButton = make<Button>();
	manager.soundButton.gameObject.SetActive(false);
	var score = make<ScoreValue>();
	// The score template stays inactive, so FindObjectsOfType skips it and only the active copies
	// made by addScoreValue are found at the rocket check.
	with<TextMesh>(score).gameObject.SetActive(false);
	make<CarScoreValuesManager>().scoreValue = score;
	var player = make<Player>();
	player.gameObject.tag = "Player";
	with<Collider>(player);
	camera = make<CameraContrller>(0f, 2f, -6f);
	var road = make<BackgroundPlanes>();
	for (int i = 0; i < 4; i++) {
		var plane = new GameObject().transform;
		plane.parent = road.transform;
		plane.position = new Vector3(0f, -0.5f, i * 150f);
	}
	// Bands 0 and 1 drive towards the player and bands 2 and 3 along with it, as the car test
	// shows; target and crasher share the player's x of 0.
	target = car(2, 0f, 40f);
	crasher = car(0, 0f, 80f);
	car(1, -3f, 60f);
	car(3, 3f, 60f);
	var bonus = make<BonusBullet>(0f, 0f, 5f);
	with<Collider>(bonus);
	with<Animator>(bonus);
	bonus.bulletType = make<Bullet>();
	with<Collider>(bonus.bulletType).gameObject.SetActive(false);
	bonus.bulletsNo = 3;
	with<RotateObj>(make<BonusCoint>(6f, 0f, 20f));
	label = make<Gradient>();
});
// Steps 0.02 s frames until the check holds, giving up after 1000 frames (20 s) so a check that
// never holds ends instead of hanging.
void until(Func<bool> done) {
	for (int i = 0; i < 1000 && !done(); i++) Engine.Step(0.02f);
}
void show(string what) => Console.WriteLine(what);

Application.LoadLevel(0);
// One frame runs Awake, which sets the Player.instance that the next check reads.
Engine.Step(0.02f);
show("game started");
until(() => Player.instance.bulletsNo > 0);
show($"bonus taken: {Player.instance.bulletsNo} rockets");
Player.instance.onFireButton();
show($"fire: {Player.instance.bulletsNo} rockets left");
until(() => target.isHitByRocket);
show("rocket hit, score label " + UnityEngine.Object.FindObjectsOfType<ScoreValue>()[0].GetComponent<TextMesh>().text);
until(() => Player.instance.isCollided);
show($"crash at z {crasher.transform.position.z:0.0}, camera y {camera.transform.position.y:0.0}");
until(() => crasher == null);
show($"the crashed car went past z -5, camera y {camera.transform.position.y:0.0}");
for (int i = 0; i < 2; i++) {
	TheGameManager.instance.onMuteButton();
	show($"mute pressed: volume {AudioListener.volume}");
}
var quad = new List<UIVertex>();
foreach (float y in new[] { 0f, 0f, 1f, 1f }) quad.Add(new UIVertex { position = new Vector3(0f, y, 0f) });
label.ModifyVertices(quad);
show("label colours: " + string.Join(", ", quad.ConvertAll(v => $"({v.color.r},{v.color.g},{v.color.b})")));
for (int i = 0; i < 10 && !TheGameManager.instance.isPaused; i++) {
	TheGameManager.instance.onRestartButton();
	Engine.Step(0.02f);
	show("restart: game started");
}
// A shown ad stays up until the next Step, so the first state line sees the pause and the one
// after the step sees it ended.
string state() => $"paused {TheGameManager.instance.isPaused}, time scale {Time.timeScale}, volume {AudioListener.volume}";
show("ad showing: " + state());
Engine.Step(0.02f);
show("ad ended: " + state());
