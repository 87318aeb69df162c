/*
 * Builds the game's scenes in code. Register hands SceneManager the build order, so index 0 is
 * MainMenu, the scene Program.Start loads, and index 1 or the name NewGamePlay runs NewGamePlay.
 * Each builder creates objects through Make, which parents a new object and places it at its
 * parent's position. MakeButton wires click listeners straight to methods of the game's scripts.
 * Scripts get their public fields set by reference to the objects made here. Panels that scripts
 * show later are created inactive.
 */
using System;
using System.Linq;
using Invector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes in build order, built in code with the objects, components and wired
/// fields that their scene files would hold. Art is left out.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		SceneManager.scenesInBuild = new (string, Action)[] { ("MainMenu", MainMenu), ("NewGamePlay", NewGamePlay) };
	}

	/// <summary>
	/// Make sets the parent before the position, so a child starts at its parent's place; any later
	/// move of the parent carries its children by the same delta.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.parent = parent?.transform;
		// With no parent, the object keeps its own position at the origin.
		g.transform.position = parent?.transform.position ?? g.transform.position;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Listeners run in the given order, so MissionOk calls game.Ok before statement.okClick.
	/// </summary>
	static GameObject MakeButton (string name, GameObject parent, params Action[] onClick)
	{
		GameObject g = Make (name, parent);
		Button button = g.AddComponent<Button> ();
		foreach (Action call in onClick)
			button.onClick.AddListener (call);
		return g;
	}

	static void MainMenu ()
	{
		Make ("butto").AddComponent<AudioSource> ();
		LevelHandler menu = Make ("LevelHandler").AddComponent<LevelHandler> ();
		menu.MainMenuPanel = Make ("MainMenuPanel");
		menu.MainMenuPanel.AddComponent<AudioSource> ();
		menu.selectionPanel = Make ("selectionPanel", null, false);
		menu.LoadingPanel = Make ("LoadingPanel", null, false);
		menu.exitpanel = Make ("exitpanel", null, false);
		MakeButton ("Play", menu.MainMenuPanel, menu.Play);
		MakeButton ("Exit", menu.MainMenuPanel, menu.Exit);
		MakeButton ("RateUs", menu.MainMenuPanel, menu.RateUs);
		MakeButton ("More", menu.MainMenuPanel, menu.More);
		MakeButton ("Back", menu.selectionPanel, menu.Back);
		MakeButton ("Ok", menu.selectionPanel, menu.Ok);
		MakeButton ("Yes", menu.exitpanel, menu.Yes);
		MakeButton ("No", menu.exitpanel, menu.NO);
		// Ten buttons Mission1 to Mission10 start not interactable, each with a Lock child. Each
		// lambda call gets its own n, so Mission3 calls MissionNumber(3).
		menu.levelButtons = Enumerable.Range (1, 10).Select (n => {
			Button button = MakeButton ("Mission" + n, menu.selectionPanel, () => menu.MissionNumber (n)).GetComponent<Button> ();
			button.interactable = false;
			Make ("Lock" + n, button.gameObject);
			return button;
		}).ToArray ();
	}

	static void NewGamePlay ()
	{
		foreach (string sound in new[] { "buttonsoundss", "plsound", "carsound" })
			Make (sound).AddComponent<AudioSource> ();

		// The player's tag matters to ags. It compares the root of the touching collider with
		// Player, and the limbs, reach and feet below are the player's children, so their root is
		// the player.
		GameObject player = Make ("Main Player", tag: "Player");
		player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody> ().mass = 50;
		player.AddComponent<CapsuleCollider> ();
		player.AddComponent<vThirdPersonMotor> ().currentHealth = 100;
		player.AddComponent<PlayerHealthHandler> ();
		// The order fixes the indexes used below: 0 punch1, 1 punch2, 2 Leg1, 3 leg2. Each limb
		// collider starts disabled.
		GameObject[] limbs = new[] { "punch1", "punch2", "Leg1", "leg2" }.Select (name => {
			GameObject limb = Make (name, player);
			limb.AddComponent<BoxCollider> ().enabled = false;
			return limb;
		}).ToArray ();
		limbs [2].AddComponent<KickController> ();
		limbs [3].AddComponent<KickController> ();
		GameObject reach = Make ("reach", player);
		reach.AddComponent<BoxCollider> ();
		reach.AddComponent<enemy_animations> ();
		GameObject feet = Make ("feet", player);
		feet.AddComponent<BoxCollider> ();
		feet.AddComponent<platercontrool> ().partls = Make ("partls", feet);
		GameObject camera = Make ("Main Camera");
		camera.AddComponent<AudioSource> ();

		GamePlayMenuHandler game = Make ("GamePlayMenuHandler").AddComponent<GamePlayMenuHandler> ();
		game.Player = player;
		game.playercam = camera;
		game.GUi = Make ("GUi");
		game.timer = Make ("timer", game.GUi, false);
		game.flash1 = Make ("flash1", game.GUi, false);
		game.flash2 = Make ("flash2", game.GUi, false);
		game.controlsLock = Make ("controlsLock", game.GUi, false);
		game.mobcontroll = Make ("mobcontroll", game.GUi);
		game.rcccantroo = Make ("rcccantroo", game.GUi, false);
		game.carin = MakeButton ("CarIn", game.GUi, game.carins);
		game.carin.SetActive (false);
		game.carout = MakeButton ("CarOut", game.GUi, game.caroutss);
		game.carout.SetActive (false);
		MakeButton ("Pause", game.GUi, game.Pause);
		MakeButton ("RateUs", game.GUi, game.RateUs);

		PlayerAnimationHandler attacks = Make ("PlayerAnimationHandler").AddComponent<PlayerAnimationHandler> ();
		attacks.punch1 = limbs [0];
		attacks.punch2 = limbs [1];
		attacks.Leg1 = limbs [2];
		attacks.leg2 = limbs [3];
		PlayerHandler actions = Make ("PlayerHandler").AddComponent<PlayerHandler> ();
		actions.myCamera = camera;
		// One button per attack or action under mobcontroll. The Stop buttons are separate objects
		// that call the matching release method.
		foreach ((string name, Action click) in new (string, Action)[] {
			("Kick", attacks.Kick), ("Punch", attacks.Punch), ("Ark", attacks.Ark), ("Jump", attacks.Jump),
			("Fly", actions.FlyFunction), ("Up", game.Up), ("UpStop", game.NoUp), ("Fire", actions.Fire),
			("FireStop", actions.NoFire), ("Shield", actions.Shield), ("ShieldStop", actions.NoShield) })
			MakeButton (name, game.mobcontroll, click);

		game.MissionStatment = Make ("MissionStatment");
		PlayingText statement = game.MissionStatment.AddComponent<PlayingText> ();
		statement.myText = game.MissionStatment.AddComponent<Text> ();
		// One statement per mission, indexed from 0 for mission 1.
		statement.message = Enumerable.Range (1, 10).Select (n => "Mission " + n + ": beat them all").ToArray ();
		MakeButton ("MissionOk", game.MissionStatment, game.Ok, statement.okClick);

		game.LevelCompleted = Make ("LevelCompleted", null, false);
		game.congragtulation = Make ("congragtulation", null, false);
		game.PausePanel = Make ("PausePanel", null, false);
		game.levelfail = Make ("levelfail", null, false);
		MakeButton ("Next", game.LevelCompleted, game.Next);
		// The two Next buttons share a name. Program.Find prefers an active object, so click Next
		// reaches whichever panel is shown.
		MakeButton ("Next", game.congragtulation, game.Next);
		MakeButton ("Resume", game.PausePanel, game.Resume);
		MakeButton ("Restart", game.PausePanel, game.Restart);
		MakeButton ("Home", game.PausePanel, game.Home);
		// Restart likewise exists both in PausePanel and in levelfail.
		MakeButton ("Restart", game.levelfail, game.Restart);

		game.map = Make ("map");
		MapCanvasController map = game.map.AddComponent<MapCanvasController> ();
		map.mapCamera = Make ("mapCamera").transform;
		// MapCanvasController keeps this height of 100 and copies only x and z from its target.
		map.mapCamera.position = new Vector3 (0, 100, 0);
		map.player = player.transform;

		game.carcam = Make ("carcam", null, false);
		game.carcam.AddComponent<RCCCarCamera> ();
		GameObject car = Make ("Car", tag: "TrafficVehicals");
		// With zero angles, forward is (0, 0, 1), so MyTrafficmove moves the car along z by 5 ×
		// 1/60 per frame at timeScale 1. TyerRotation turns each tyre 6 degrees a frame.
		car.transform.position = new Vector3 (20, 0, 0);
		car.AddComponent<Rigidbody> ().mass = 1500;
		car.AddComponent<BoxCollider> ();
		car.AddComponent<CarTakeCollisionDetection> ();
		// The car controller starts disabled.
		car.AddComponent<RCCCarControllerV2> ().enabled = false;
		car.AddComponent<MyTrafficmove> ().speed = 5;
		TyerRotation tyres = car.AddComponent<TyerRotation> ();
		tyres.speed = 360;
		tyres.tyres = Enumerable.Range (1, 4).Select (n => Make ("tyre" + n, car).transform).ToArray ();

		GameObject escort = Make ("EscortAI");
		// The escort's health is 1, the bar that pphealth drives is this object's Image, and
		// levelfailed is the fail panel it can show.
		escort.AddComponent<v_AIMotor> ().currentHealth = 1;
		GameObject bar = Make ("EscortHealth");
		bar.AddComponent<Image> ();
		pphealth health = bar.AddComponent<pphealth> ();
		health.player = escort;
		health.sslider = bar;
		health.levelfailed = game.levelfail;

		Make ("canvaskhatam").AddComponent<canvaskhatam> ().canvas = Make ("HintCanvas");

		// The three arrays hold one entry per mission, at index n - 1 for mission n.
		game.Levels = new GameObject [10];
		game.playerPosition = new Transform [10];
		game.enymies = new int [10];
		for (int n = 1; n <= 10; n++) {
			GameObject level = game.Levels [n - 1] = Make ("Level" + n, null, false);
			// Level objects are made at the origin, so their children start there too; each one is
			// then placed from start, for example (300, 0, 0) for mission 3.
			Vector3 start = new Vector3 (n * 100, 0, 0);
			game.playerPosition [n - 1] = Make ("StartPoint" + n, level).transform;
			game.playerPosition [n - 1].position = start;
			// Missions 1 to 5 get one enemy and 6 to 10 get two. The loop below creates exactly
			// enymies[n - 1] of them, so the count and the objects stay equal.
			game.enymies [n - 1] = n < 6 ? 1 : 2;
			for (int k = 1; k <= game.enymies [n - 1]; k++) {
				GameObject enemy = Make ("Enemy" + n + "_" + k, level, tag: "Enemy");
				// Enemy k stands at start + (5k, 0, 10); mission 7's second enemy is at (710, 0,
				// 10).
				enemy.transform.position = start + new Vector3 (k * 5, 0, 10);
				enemy.AddComponent<ags> ();
				enemy.AddComponent<Animator> ();
				enemy.AddComponent<NavMeshAgent> ();
				enemy.AddComponent<BoxCollider> ();
				// Each enemy's fist is a child collider with playerdamage.
				GameObject fist = Make ("Fist" + n + "_" + k, enemy);
				fist.AddComponent<BoxCollider> ();
				fist.AddComponent<playerdamage> ();
			}
			// Only missions 2 and 10 get a helicopter, its rotor script and sound starting
			// disabled.
			if (n == 2 || n == 10) {
				Make ("audiooff" + n, level).AddComponent<audiooff> ();
				GameObject heli = Make ("Heli" + n, level);
				heli.transform.position = start + new Vector3 (0, 0, 20);
				heli.AddComponent<BoxCollider> ();
				heli.AddComponent<AudioSource> ().enabled = false;
				Make ("Rotor" + n, heli).AddComponent<RotationScript> ().enabled = false;
				HeliScript flight = heli.AddComponent<HeliScript> ();
				flight.mainPlayer = player;
				flight.mainCamera = camera;
				flight.controlsLock = game.controlsLock;
				flight.speed = 15;
				// For mission 2 the points are (200, 10, 20), (200, 10, 120) and (200, 0, 140).
				// The helicopter itself starts at (200, 0, 20).
				flight.destinationPoints = new[] { new Vector3 (0, 10, 20), new Vector3 (0, 10, 120), new Vector3 (0, 0, 140) }
					.Select ((offset, i) => {
						Transform point = Make ("HeliPoint" + n + "_" + i, level).transform;
						point.position = start + offset;
						return point;
					}).ToArray ();
				// The rider carries the Player tag under the level.
				Make ("Rider" + n, level, tag: "Player").AddComponent<BoxCollider> ();
			}
		}
	}
}
