/*
 * Checks the game's components with xUnit: the constructor registers and loads a level with a
 * manager and a tagged player with a collider, and each test adds its own objects, steps fixed 0.1
 * s frames and asserts on positions, flags and texts. The engine's object list, levels, time scale
 * and volume are shared statics, so parallel runs are off and each load destroys whatever an
 * earlier test left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using V = System.Numerics.Vector3;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Level 0: the manager (ads off) and the player at 0; a frame of 0.1 s moves the road 1.
public class GameTests {
	/// <summary>
	/// Reassigned on every load, so after a restart they point at the new objects.
	/// </summary>
	TheGameManager gm;
	Player player;
	bool ads;

	public GameTests() {
		// An ad pause or a mute in an earlier test leaves these statics at 0.
		Time.timeScale = AudioListener.volume = 1f;
		SceneManager.levels.Clear();
		SceneManager.levels.Add(() => {
			gm = make<TheGameManager>();
			gm.unityAdsOn = ads;
			gm.muteButton = make<Button>();
			gm.soundButton = make<Button>();
			gm.soundButton.gameObject.SetActive(false);
			player = withCollider(make<Player>());
			player.gameObject.tag = "Player";
		});
		Application.LoadLevel(0);
	}

	/// <summary>
	/// y is always 0; active false makes a template that stepping and FindObjectsOfType skip.
	/// </summary>
	static T make<T>(float x = 0f, float z = 0f, bool active = true) where T : Component, new() {
		var go = new GameObject();
		go.transform.position = new Vector3(x, 0f, z);
		go.SetActive(active);
		return go.AddComponent<T>();
	}

	static T with<C, T>(T c) where C : Component, new() where T : Component {
		c.gameObject.AddComponent<C>();
		return c;
	}

	static T withCollider<T>(T c) where T : Component => with<Collider, T>(c);

	static void step(int frames = 1) {
		for (int i = 0; i < frames; i++) Engine.Step(0.1f);
	}

	/// <summary>
	/// Turns unit +z by the rotation, giving the forward direction, and requires it within 1e-4 of
	/// the expected one.
	/// </summary>
	static void near(V expected, Component c) => Assert.True(V.Distance(expected, V.Transform(V.UnitZ, c.transform.rotation)) < 1e-4f);

	[Fact]
	public void AdPausesTheFourthStartThenEveryFifthUntilItEnds() {
		var paused = new List<int>();
		for (int start = 1; start <= 14; start++) {
			ads = start > 5; // the first five starts have ads off and count nothing
			gm.onRestartButton();
			step();
			if (gm.isPaused) {
				paused.Add(start);
				Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
				step();
				Assert.Equal((false, 1f, 1f), (gm.isPaused, Time.timeScale, AudioListener.volume));
			}
		}
		Assert.Equal(new[] { 9, 14 }, paused);
	}

	[Fact]
	public void MuteButtonTogglesVolumeAndShowsTheOtherButton() {
		step();
		(float, bool, bool) state() => (AudioListener.volume, gm.muteButton.gameObject.activeSelf, gm.soundButton.gameObject.activeSelf);
		gm.onMuteButton();
		Assert.Equal((0f, false, true), state());
		gm.onMuteButton();
		Assert.Equal((1f, true, false), state());
	}

	[Fact]
	public void FirstManagerStaysTheInstanceUntilRestartLoadsANewOne() {
		// The second manager awakens too, but the first stays instance; the restart destroys both,
		// so first equals null under the engine's == rule.
		var first = gm;
		make<TheGameManager>().unityAdsOn = false;
		step();
		Assert.Same(first, TheGameManager.instance);
		gm.onRestartButton();
		step();
		Assert.True(first == null);
		Assert.Same(gm, TheGameManager.instance);
	}

	[Fact]
	public void NothingMovesWhilePaused() {
		var plane = new GameObject().transform;
		plane.parent = make<BackgroundPlanes>().transform;
		var things = new Component[] { plane, make<Car>(5f, 50f), make<BonusBullet>(-5f, 50f), make<Bullet>(-9f, 50f), make<CameraContrller>(3f, -6f) };
		var before = Array.ConvertAll(things, c => c.transform.position);
		gm.isPaused = player.isCollided = true;
		step(3);
		Assert.Equal(before, Array.ConvertAll(things, c => c.transform.position));
	}

	[Fact]
	public void RoadPlanesMoveAtPlayerSpeedAndJumpFromMinus150To450() {
		var road = make<BackgroundPlanes>();
		var planes = new Transform[2];
		for (int i = 0; i < 2; i++) {
			planes[i] = new GameObject().transform;
			planes[i].parent = road.transform;
			// Each frame moves the planes by 1: the one at -149 reaches -150 and must jump 600,
			// four 150-unit planes, to 450, while the one at 100 just reaches 99.
			planes[i].position = new Vector3(0f, 0f, i * 249f - 149f);
		}
		step();
		Assert.Equal((450f, 99f), (planes[0].position.z, planes[1].position.z));
	}

	[Fact]
	public void CameraFollowsAndLooksAtPlayerThenRisesAfterCrashUntil5_5() {
		// From camera (3, 2, -6) and player (1, 0, 0), one frame must bring the camera's x to 1,
		// keep y at 2 and face the player along (0, -2, 6).
		var camera = make<CameraContrller>(3f, -6f);
		camera.transform.position = new Vector3(3f, 2f, -6f);
		player.transform.position = new Vector3(1f, 0f, 0f);
		step();
		Assert.Equal((1f, 2f), (camera.transform.position.x, camera.transform.position.y));
		near(V.Normalize(new V(0f, -2f, 6f)), camera);
		player.isCollided = true;
		step(20);
		Assert.InRange(camera.transform.position.y, 5.5f, 5.8f);
	}

	[Fact]
	public void CarsDriveByBandAndStopWhenThePlayerHasCrashed() {
		var cars = new Car[4];
		for (int band = 0; band < 4; band++) {
			cars[band] = make<Car>(band * 3f + 3f, 50f);
			cars[band].speed = 4f;
			cars[band].setCarBand(band);
		}
		// From z 50 at speed 4, bands 0 and 1 must move 1.4 a frame, the road's 1 plus 0.4, and
		// bands 2 and 3 0.6; after the crash the second frame must leave them still.
		var z = new[] { 48.6f, 48.6f, 49.4f, 49.4f };
		for (int i = 0; i < 2; i++) {
			step();
			Assert.Equal(z, Array.ConvertAll(cars, c => MathF.Round(c.transform.position.z, 3)));
			player.isCollided = true;
		}
		near(-V.UnitZ, cars[1]);
		near(V.UnitZ, cars[2]);
	}

	[Fact]
	public void CarHittingThePlayerCrashesItFliesOffAndGoesPastMinus5() {
		var car = with<Rigidbody, Car>(withCollider(make<Car>(0f, 1.5f)));
		car.speed = 5f;
		car.setCarBand(2);
		// Band 2 at speed 5 closes 0.5 a frame, to 1, not yet under one unit, then to 0.5, so the
		// crash falls in the second step; the car then gets velocity -20 along z.
		step(2);
		Assert.Equal((true, -20f), (player.isCollided, car.GetComponent<Rigidbody>().velocity.z));
		step(3);
		Assert.False(car == null);
		step();
		Assert.True(car == null);
	}

	[Fact]
	public void PlayerCrashesIntoObstaclesButNotIntoOtherThings() {
		make<Collider>(0f, 0.5f);
		step();
		Assert.False(player.isCollided);
		withCollider(make<Obstacle>(0f, -0.5f));
		step();
		Assert.True(player.isCollided);
	}

	[Fact]
	public void FiredRocketSetsTheCarAheadOnFireAndShowsItsScoreOnce() {
		make<CarScoreValuesManager>().scoreValue = with<TextMesh, ScoreValue>(make<ScoreValue>(active: false));
		var car = with<ObjDestroyer, Car>(withCollider(make<Car>(0f, 12f)));
		car.GetComponent<ObjDestroyer>().startTimer = false;
		car.speed = player.speed;
		car.setCarBand(2);
		player.currentBulletType = withCollider(make<Bullet>(active: false));
		player.bulletsNo = 1;
		step();
		player.onFireButton();
		player.onFireButton();
		var rocket = Assert.Single(Object.FindObjectsOfType<Bullet>());
		// The rocket moves 2 a frame from z 0: five frames leave it at 10, short of the car at 12,
		// and the sixth hits, destroying the rocket and starting the car's timer.
		step(5);
		Assert.Equal((0, false), (player.bulletsNo, car.isHitByRocket));
		step();
		Assert.True(rocket == null && car.GetComponent<ObjDestroyer>().startTimer);
		Assert.Single(car.transform);
		// After a second hit there must still be one label, +20 at (0, 0.6, 12), and one frame
		// later it must be at z 11.
		car.onRocketHit();
		var label = Assert.Single(Object.FindObjectsOfType<ScoreValue>());
		Assert.Equal(("+20", new Vector3(0f, 0.6f, 12f)), (label.GetComponent<TextMesh>().text, label.transform.position));
		step();
		Assert.Equal(11f, label.transform.position.z, 3);
	}

	[Fact]
	public void BonusIsTakenOnceAndOnlyByThePlayer() {
		var bonus = with<Animator, BonusBullet>(withCollider(make<BonusBullet>(0f, 3f)));
		bonus.bulletType = make<Bullet>(active: false);
		bonus.bulletsNo = 3;
		var coin = with<Animator, BonusCoint>(withCollider(make<BonusCoint>(0f, -0.5f)));
		make<Collider>(0f, 2f);
		// The coin at -0.5 is taken in the first frame and the bonus only two frames later,
		// ignoring the bare collider at 2.
		step();
		var goSmall = Animator.StringToHash("GoSmall");
		Assert.Equal((0, goSmall), (bonus.GetComponent<Animator>().trigger, coin.GetComponent<Animator>().trigger));
		step(2);
		Assert.Equal((goSmall, bonus.bulletType, 3), (bonus.GetComponent<Animator>().trigger, player.currentBulletType, player.bulletsNo));
		bonus.transform.position = new Vector3(0f, 0f, 5f);
		step();
		bonus.transform.position = new Vector3(0f, 0f, 1.5f);
		step();
		Assert.Equal(3, player.bulletsNo);
		bonus.destroyGameObject();
		Assert.True(bonus == null);
	}

	[Fact]
	public void ObjDestroyerRemovesAfterRemoveTimeOnlyWhenStarted() {
		ObjDestroyer on = make<ObjDestroyer>(0f, 50f), off = make<ObjDestroyer>(0f, 60f);
		off.startTimer = false;
		on.removeTime = off.removeTime = 0.25f;
		// At removeTime 0.25 s the started destroyer must still exist at 0.2 s and be gone by 0.7
		// s.
		step(2);
		Assert.False(on == null);
		step(5);
		Assert.True(on == null && off != null);
	}

	[Fact]
	public void RotateObjTurnsInSelfOrWorldSpaceAndRandomisesItsAxis() {
		var spins = new List<RotateObj>();
		for (int i = 0; i < 22; i++) {
			var spin = make<RotateObj>(0f, 50f);
			spin.transform.Rotate(new Vector3(0f, 90f, 0f));
			spin.rotationVect = i < 2 ? new Vector3(2f, 0f, 0f) : new Vector3(0f, 2f, 4f);
			spin.rotationSpeed = 900f;
			spin.localRotation = i != 1;
			spin.randomVect = i >= 2;
			spins.Add(spin);
		}
		step();
		// All face +x after a 90° turn about y; one frame about x must give -y in self space and
		// keep +x in world space.
		near(-V.UnitY, spins[0]);
		near(V.UnitX, spins[1]);
		var random = spins.GetRange(2, 20);
		Assert.All(random, r => Assert.Equal((0f, true, true), (r.rotationVect.x, MathF.Abs(r.rotationVect.y) <= 2f, MathF.Abs(r.rotationVect.z) <= 4f)));
		Assert.Contains(random, r => r.rotationVect.z < 0f);
		Assert.Contains(random, r => r.rotationVect.z > 0f);
	}

	[Fact]
	public void GradientColoursFromBottomToTopUnlessInactiveOrEmpty() {
		var gradient = make<Gradient>();
		byte[] green() {
			var mesh = new List<UIVertex>();
			foreach (float y in new[] { 5f, 0f, 10f }) mesh.Add(new UIVertex { position = new Vector3(0f, y, 0f) });
			gradient.ModifyVertices(mesh);
			return mesh.ConvertAll(v => v.color.g).ToArray();
		}
		// Heights 5, 0 and 10 give green 127, 0 and 255, bottom to top; the halfway 127.5 is
		// truncated by the byte casts.
		Assert.Equal(new byte[] { 127, 0, 255 }, green());
		gradient.ModifyVertices(new List<UIVertex>());
		gradient.gameObject.SetActive(false);
		Assert.Equal(new byte[3], green());
	}

	[Fact]
	public void BestScoreFileIsCreatedAtZeroThenSavedAndReloaded() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// A fresh folder starts at 0 and creates the file; after save, a new instance must read
		// 42.
		var data = PlayerData.getInstance();
		Assert.Equal(0, data.bestScore);
		Assert.True(File.Exists(Application.persistentDataPath + "/PlayerData.dat"));
		data.bestScore = 42;
		data.save();
		Assert.NotSame(data, PlayerData.getInstance());
		Assert.Equal(42, PlayerData.getInstance().bestScore);
	}

	[Fact]
	public void GameUtilsGivesPercentageMinutesAndSeconds() {
		Assert.Equal((25f, 2, 5), (GameUtils.calculatePercentage(200f, 50f), GameUtils.getMinuteFromTime(125.7f), GameUtils.getSecondFromTime(125.7f)));
	}
}
