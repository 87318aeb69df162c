/*
 * Drives the example host through menu, mission, player and world scenarios with typed commands
 * such as click, wait, touch, stay, leave, set, key and bump. It then checks object activity,
 * component state, static flags, saved progress and printed text. Each class derives from
 * GameTest, so every test begins from cleared PlayerPrefs and a fresh Program.Start, and Printed
 * and Run return only the output written during their own action. Most mission tests use
 * StartMission, which saves progress one below the mission, restarts, picks the mission from the
 * menu, waits three seconds for the statement and presses its OK. Tests that need the frozen
 * statement stage call OpenMission instead.
 */
using System.Text.RegularExpressions;
using Invector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensTheSavedMissionsOnly ()
	{
		// With a saved value of 2, Mission3 is expected open and Mission4 locked. This matches
		// OpenMission, which saves n - 1 to reach mission n. The restart is wrapped in Printed so
		// its startup output can be checked.
		PlayerPrefs.SetInt ("UnLockLevels", 2);
		Assert.Contains ("Mobile Ads started", Printed (Program.Start));
		Assert.True (Get<Button> ("Mission3").interactable);
		Assert.False (Find ("Lock3").activeSelf);
		Assert.False (Get<Button> ("Mission4").interactable);
		Assert.True (Find ("Lock4").activeSelf);
		Assert.False (Find ("selectionPanel").activeSelf);
	}

	[Fact]
	public void MenuButtonsOpenAndClosePanels ()
	{
		Assert.Contains ("Banner ad shown", Run ("click Play"));
		Assert.True (Find ("selectionPanel").activeSelf);
		Assert.Contains ("Interstitial ad shown", Run ("click Back"));
		Assert.False (Find ("selectionPanel").activeSelf);
		Run ("click Exit");
		Assert.True (Find ("exitpanel").activeSelf);
		Run ("click No");
		Assert.False (Find ("exitpanel").activeSelf);
		Assert.Contains ("store/apps/details", Run ("click RateUs"));
		Assert.Contains ("store/apps/developer", Run ("click More"));
		LevelHandler.LevelNumber = 1; // as after a mission
		Assert.Contains ("Scene loaded: NewGamePlay", Run ("click Play", "click Ok"));
		// Program.Start returns to the menu so that Exit opens the exit panel again from a known
		// state before Yes quits.
		Program.Start ();
		Assert.Contains ("Quit", Run ("click Exit", "click Yes"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MissionButtonShowsTheAdThenLoadsTheMission ()
	{
		string printed = Run ("click Play", "click Mission1");
		Assert.Equal (1, LevelHandler.LevelNumber);
		// The pattern fixes the order of events: the video check, the interstitial, the scene load
		// and the banner removal must appear in this sequence, separated only by whitespace.
		Assert.Matches ("Video Ready = False\\s+Interstitial ad shown\\s+Scene loaded: NewGamePlay\\s+Banner ad gone", printed);
	}
}

public class MissionTests : GameTest
{
	[Fact]
	public void MissionStartsAtItsLevelAfterItsStatement ()
	{
		// OpenMission stops at the statement, so waiting three seconds lets the statement finish
		// while time scale is still zero and the player already stands at StartPoint7.
		OpenMission (7);
		Run ("wait 3");
		Assert.Equal ("Mission 7: beat them all", Get<Text> ("MissionStatment").text);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("Level7").activeSelf);
		Assert.Equal (Find ("StartPoint7").transform.position, Find ("Main Player").transform.position);
		Assert.Equal (2, GamePlayMenuHandler.enimiescount);
		Assert.Contains ("Banner ad shown", Run ("click MissionOk"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (Find ("MissionStatment").activeSelf);
		Assert.True (Find ("flash1").activeSelf && Find ("flash2").activeSelf && Find ("timer").activeSelf);
		Assert.False (Find ("controlsLock").activeSelf);
	}

	[Fact]
	public void TimeStaysFrozenAfterTheStatementUntilItsOk ()
	{
		OpenMission (1);
		Run ("wait 3");
		// The car's position is sampled after the statement. With time scale at zero, two more
		// seconds must leave it in place, and it moves only after MissionOk.
		Vector3 car = Find ("Car").transform.position;
		Run ("wait 2");
		Assert.Equal (car, Find ("Car").transform.position);
		Run ("click MissionOk");
		Assert.NotEqual (car, Find ("Car").transform.position);
	}

	[Fact]
	public void DefeatingTheEnemiesCompletesTheMissionAndOpensTheNext ()
	{
		StartMission (1);
		// Kick arms Leg1 before it touches the enemy, so the count drops from 1 to 0 and the saved
		// progress becomes 1.
		Run ("click Kick", "touch Leg1 Enemy1_1");
		Assert.Equal (0, GamePlayMenuHandler.enimiescount);
		Assert.False (Exists ("Enemy1_1"));
		Assert.False (Find ("map").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("UnLockLevels"));
		// The completion panel must appear exactly three seconds after the last kill: 2.9 seconds
		// is not enough, and the next 0.1 seconds is.
		Run ("wait 2.9");
		Assert.False (Find ("LevelCompleted").activeSelf);
		Run ("wait 0.1");
		Assert.True (Find ("LevelCompleted").activeSelf);
		Assert.Contains ("Scene loaded: MainMenu", Run ("click Next"));
		Assert.True (Find ("selectionPanel").activeSelf);
		Assert.True (Get<Button> ("Mission2").interactable);
		// The restart shows that the unlock was written to PlayerPrefs and not only to the live
		// menu, while the selection panel goes back to hidden.
		Program.Start ();
		Assert.True (Get<Button> ("Mission2").interactable);
		Assert.False (Find ("selectionPanel").activeSelf);
	}

	[Fact]
	public void EnemyFallsOnlyToThePlayerDuringAnAttack ()
	{
		StartMission (6);
		// A touch from Car during the Fire attack leaves both enemies counted, while the following
		// reach touch brings the count from 2 to 1.
		Run ("touch reach Enemy6_1", "click Fire", "touch Car Enemy6_1");
		Assert.Equal (2, GamePlayMenuHandler.enimiescount);
		Run ("touch reach Enemy6_1");
		Assert.Equal (1, GamePlayMenuHandler.enimiescount);
	}

	[Fact]
	public void FinishingAnEarlierMissionKeepsTheProgress ()
	{
		StartMission (1);
		// Progress is raised to 3 after the mission has started, so finishing mission 1 must not
		// lower it back to 1.
		PlayerPrefs.SetInt ("UnLockLevels", 3);
		Run ("click Kick", "touch Leg1 Enemy1_1");
		Assert.Equal (3, PlayerPrefs.GetInt ("UnLockLevels"));
	}

	[Fact]
	public void HelicopterCarriesTheRiderAndGivesThePlayerBack ()
	{
		StartMission (2);
		// Mission 2 starts with the player and camera hidden and the controls locked until the
		// helicopter ride ends.
		Assert.False (Find ("Main Player").activeSelf || Find ("Main Camera").activeSelf);
		Assert.True (Find ("controlsLock").activeSelf);
		Run ("touch Rider2 Heli2");
		Assert.True (Get<RotationScript> ("Rotor2").enabled && Get<AudioSource> ("Heli2").enabled);
		Assert.False (Exists ("Rider2"));
		// At 2.5 seconds the helicopter is expected to be above speed 15. By 5.5 seconds it sits
		// at HeliPoint2_2 and control has passed back to the player, and ten more seconds remove
		// it.
		Run ("wait 2.5");
		Assert.True (Get<HeliScript> ("Heli2").speed > 15);
		Run ("wait 3");
		Assert.Equal (Find ("HeliPoint2_2").transform.position, Find ("Heli2").transform.position);
		Assert.True (Find ("Main Player").activeSelf && Find ("Main Camera").activeSelf);
		Assert.False (Find ("controlsLock").activeSelf);
		Run ("wait 10");
		Assert.False (Exists ("Heli2"));
	}

	[Fact]
	public void MissionTenEndsWithTheCongratulation ()
	{
		StartMission (10);
		// Mission 10 needs the helicopter ride and both kills. The final three seconds are the
		// delay that shows LevelCompleted elsewhere, which here must show the congratulation panel
		// instead.
		Run ("touch Rider10 Heli10", "wait 6", "click Kick", "touch Leg1 Enemy10_1", "touch Leg1 Enemy10_2", "wait 3");
		Assert.True (Find ("congragtulation").activeSelf);
		Assert.False (Find ("LevelCompleted").activeSelf);
	}
}

public class PlayerTests : GameTest
{
	[Fact]
	public void AttacksPlayArmTheLimbsAndClearAfterThreeSeconds ()
	{
		StartMission (1);
		Animator player = Get<Animator> ("Main Player");
		Run ("click Kick");
		// Each attack button sets the player animator's state and arms its own colliders and
		// static flag.
		Assert.Equal ("Kick", player.state);
		Assert.True (Get<BoxCollider> ("Leg1").enabled && Get<BoxCollider> ("leg2").enabled && PlayerAnimationHandler.kickOccured);
		Run ("click Punch");
		Assert.Equal ("Punch", player.state);
		Assert.True (Get<BoxCollider> ("punch1").enabled && PlayerAnimationHandler.PunchOccured);
		Run ("click Ark", "click Ark");
		Assert.Equal ("Ark0", player.state);
		Assert.True (PlayerAnimationHandler.ark);
		// A single three-second wait must clear every limb collider and all three flags together.
		Run ("wait 3");
		Assert.False (Get<BoxCollider> ("Leg1").enabled || Get<BoxCollider> ("punch1").enabled);
		Assert.False (PlayerAnimationHandler.kickOccured || PlayerAnimationHandler.PunchOccured || PlayerAnimationHandler.ark);
	}

	[Fact]
	public void SecondJumpWithinFourSecondsPlaysNothing ()
	{
		StartMission (1);
		Animator player = Get<Animator> ("Main Player");
		// The second Jump comes 3.9 seconds after the first and leaves the Kick state in place.
		// Another 0.1 seconds completes the four-second gap, and Jump then plays.
		Run ("click Jump", "click Kick", "wait 3.9", "click Jump");
		Assert.Equal ("Kick", player.state);
		Run ("wait 0.1", "click Jump");
		Assert.Equal ("Jump", player.state);
	}

	[Fact]
	public void DeadPlayerCannotKickPunchOrJump ()
	{
		StartMission (1);
		// Health is set to 0 before any attack, so every button must be ignored and the animator
		// state stays null.
		Run ("set \"Main Player\" vThirdPersonMotor.currentHealth 0", "click Kick", "click Punch", "click Jump");
		Assert.True (GamePlayMenuHandler.playerdead);
		Assert.Null (Get<Animator> ("Main Player").state);
		Assert.False (Get<BoxCollider> ("Leg1").enabled || Get<BoxCollider> ("punch1").enabled);
	}

	[Fact]
	public void FireShieldAndPlayerHandlerAttacks ()
	{
		StartMission (1);
		Run ("click Fire");
		// Fire sets both PlayerHandler flags and FireStop clears them. Shield turns off the
		// player's capsule collider until ShieldStop.
		Assert.True (PlayerHandler.shouldFire && PlayerHandler.PunchOccured);
		Run ("click FireStop", "click Shield");
		Assert.False (PlayerHandler.shouldFire || PlayerHandler.PunchOccured);
		Assert.False (Get<CapsuleCollider> ("Main Player").enabled);
		Run ("click ShieldStop");
		Assert.True (Get<CapsuleCollider> ("Main Player").enabled);
		// Kick is called straight on PlayerHandler, and its flag is expected to clear within 1.3
		// seconds.
		Get<PlayerHandler> ("PlayerHandler").Kick ();
		Assert.True (PlayerHandler.kickOccured);
		Run ("wait 1.3");
		Assert.False (PlayerHandler.kickOccured);
	}

	[Fact]
	public void HealthAtZeroFailsTheMissionOnceWithNoCompletion ()
	{
		StartMission (1);
		// At health 10, a single fist hit, which costs 10 as in the fist test, brings health to
		// zero. The earlier Kick arms Leg1 for the later kill.
		Run ("set \"Main Player\" vThirdPersonMotor.currentHealth 10", "click Kick");
		string printed = Run ("touch Fist1_1 \"Main Player\"", "wait 1");
		Assert.True (Find ("levelfail").activeSelf && GamePlayMenuHandler.playerdead);
		// A single Video Ready line shows that the fail path ran only once.
		Assert.Single (Regex.Matches (printed, "Video Ready"));
		// Killing the last enemy after the failure brings the count to 0, but completion must
		// still not show after four seconds.
		Run ("touch Leg1 Enemy1_1", "wait 4");
		Assert.Equal (0, GamePlayMenuHandler.enimiescount);
		Assert.False (Find ("LevelCompleted").activeSelf);
		Assert.Contains ("Scene loaded: NewGamePlay", Run ("click Restart"));
		// Restart reloads the scene with health back at 100.
		Assert.Equal (100, Get<vThirdPersonMotor> ("Main Player").currentHealth);
	}

	[Fact]
	public void FistHurtsThePlayerAtMostOnceInTwoSeconds ()
	{
		StartMission (1);
		// Two touches in a row cost 10 only once, taking health from 100 to 90. After a two-second
		// wait, the next touch costs 10 again, from 90 to 80.
		Run ("touch Fist1_1 \"Main Player\"", "touch Fist1_1 \"Main Player\"");
		Assert.Equal (90, Get<vThirdPersonMotor> ("Main Player").currentHealth);
		Assert.Equal ("hit", Get<Animator> ("Main Player").state);
		Assert.True (Get<AudioSource> ("plsound").isPlaying);
		Run ("wait 2", "touch Fist1_1 \"Main Player\"");
		Assert.Equal (80, Get<vThirdPersonMotor> ("Main Player").currentHealth);
	}

	[Fact]
	public void FlyClimbsWithUpAndFallsWhenTurnedOff ()
	{
		StartMission (1);
		Transform player = Find ("Main Player").transform;
		// Up before Fly leaves the player on the ground at y 0.
		Run ("click Up", "wait 1");
		Assert.Equal (0, player.position.y);
		Run ("click Fly");
		Assert.True (Get<Animator> ("Main Player").GetBool ("fly"));
		Assert.Equal (player, Find ("Main Camera").transform.parent);
		Assert.Equal (-5, Physics.gravity.y);
		PlayerHandler actions = Get<PlayerHandler> ("PlayerHandler");
		// Calling Up and then uper directly lifts the player from 0 to 10. One second of held Up,
		// followed by one second after UpStop, must end at 193.
		actions.Up ();
		actions.uper ();
		Assert.Equal (10, player.position.y);
		Run ("click Up", "wait 1", "click UpStop", "wait 1");
		Assert.Equal (193, player.position.y);
		// Turning Fly off detaches the camera, restores gravity to -9.81 and leaves the player in
		// the Falling state.
		Run ("click Fly");
		Assert.Null (Find ("Main Camera").transform.parent);
		Assert.Equal (-9.81f, Physics.gravity.y);
		Assert.Equal ("Falling", Get<Animator> ("Main Player").state);
	}
}

public class WorldTests : GameTest
{
	[Fact]
	public void PauseFreezesEveryEnemyAndResumeFreesThem ()
	{
		StartMission (6);
		// Pause is expected to print Video Ready, stop time, hide the map and disable the animator
		// and agent of both enemies. Resume must reverse each of these.
		Assert.Contains ("Video Ready", Run ("click Pause"));
		Assert.True (Find ("PausePanel").activeSelf);
		Assert.False (Find ("map").activeSelf);
		Assert.Equal (0, Time.timeScale);
		foreach (string enemy in new[] { "Enemy6_1", "Enemy6_2" })
			Assert.False (Get<Animator> (enemy).enabled || Get<NavMeshAgent> (enemy).enabled);
		Run ("click Resume");
		Assert.False (Find ("PausePanel").activeSelf);
		Assert.Equal (1, Time.timeScale);
		foreach (string enemy in new[] { "Enemy6_1", "Enemy6_2" })
			Assert.True (Get<Animator> (enemy).enabled && Get<NavMeshAgent> (enemy).enabled);
	}

	[Fact]
	public void EscapePausesAndHomeReturnsWithTimeRunning ()
	{
		StartMission (1);
		Run ("key Escape");
		Assert.True (Find ("PausePanel").activeSelf);
		// Going Home from the pause panel must leave time scale back at 1 on the menu.
		Assert.Contains ("Scene loaded: MainMenu", Run ("click Home"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PlayerTakesTheCarAndLeavesIt ()
	{
		StartMission (1);
		// The tyre angle is sampled so the test can show that staying in the car trigger turns the
		// tyres.
		float spin = Find ("tyre1").transform.localEulerAngles.x;
		Run ("stay \"Main Player\" Car");
		Assert.NotEqual (spin, Find ("tyre1").transform.localEulerAngles.x);
		Assert.True (Find ("CarIn").activeSelf);
		Run ("leave \"Main Player\" Car");
		Assert.False (Find ("CarIn").activeSelf);
		// Staying in the trigger again shows CarIn so it can be clicked.
		Run ("stay \"Main Player\" Car", "click CarIn");
		GameObject car = Find ("Car");
		RCCCarControllerV2 controller = car.GetComponent<RCCCarControllerV2> ();
		// Entering the car removes the traffic move and tyre rotation components, tags the car
		// rcc, starts the controller and points the car camera at it.
		Assert.Null (car.GetComponent<MyTrafficmove> ());
		Assert.Null (car.GetComponent<TyerRotation> ());
		Assert.False (Find ("Main Player").activeSelf);
		Assert.Equal ("rcc", car.tag);
		Assert.True (controller.enabled && controller.canControl && controller.engineRunning);
		Assert.Equal (car.transform, Get<RCCCarCamera> ("carcam").playerCar);
		// The map camera sits 100 above the car. After leaving, the player is placed at (0, 0.5,
		// -7) from the car and the camera follows, so it ends at (0, 100, -7) from the car.
		Assert.Equal (car.transform.position + new Vector3 (0, 100, 0), Find ("mapCamera").transform.position);
		Run ("wait 0.5");
		Assert.False (controller.engineRunning);
		Run ("click CarOut");
		Assert.Equal (car.transform.position + new Vector3 (0, 0.5f, -7), Find ("Main Player").transform.position);
		Assert.False (controller.canControl);
		Run ("wait 0.1");
		Assert.Equal (car.transform.position + new Vector3 (0, 100, -7), Find ("mapCamera").transform.position);
	}

	[Fact]
	public void KickPushesTheCarAlongTheLeg ()
	{
		StartMission (1);
		// A kicking Leg1 touching Car is expected to set mass 1000, a velocity of 95 along z and
		// the car sound.
		Run ("click Kick", "touch Leg1 Car");
		Assert.Equal (1000, Get<Rigidbody> ("Car").mass);
		Assert.Equal (new Vector3 (0, 0, 95), Get<Rigidbody> ("Car").velocity);
		Assert.True (Get<AudioSource> ("carsound").isPlaying);
	}

	[Fact]
	public void EnemyPunchesAtMostOnceInTwoSeconds ()
	{
		StartMission (1);
		Animator enemy = Get<Animator> ("Enemy1_1");
		// Reach makes the enemy punch. Forcing idle and touching again within two seconds keeps
		// idle, and after two seconds the punch repeats.
		Run ("touch reach Enemy1_1");
		Assert.Equal ("ppunch", enemy.state);
		Run ("set Enemy1_1 Animator.state idle", "touch reach Enemy1_1");
		Assert.Equal ("idle", enemy.state);
		Run ("wait 2", "touch reach Enemy1_1");
		Assert.Equal ("ppunch", enemy.state);
	}

	[Fact]
	public void EscortBarShowsItsHealthAndFailsAtZero ()
	{
		StartMission (1);
		// A health of 0.4 must show as fillAmount 0.4, so the bar shows health directly, and only
		// zero fails the mission.
		Run ("set EscortAI v_AIMotor.currentHealth 0.4");
		Assert.Equal (0.4f, Get<Image> ("EscortHealth").fillAmount);
		Assert.False (Find ("levelfail").activeSelf);
		Run ("set EscortAI v_AIMotor.currentHealth 0");
		Assert.True (Find ("levelfail").activeSelf);
	}

	[Fact]
	public void SmallSceneScripts ()
	{
		// Mission 10 is opened without its OK. Within 0.1 seconds, the camera audio must be off
		// and the hint canvas hidden.
		OpenMission (10);
		Run ("wait 0.1");
		Assert.False (Get<AudioSource> ("Main Camera").enabled);
		Assert.False (Find ("HintCanvas").activeSelf);
		// Both flags are forced true so that the feet bump against Car can be seen to clear them
		// and hide partls.
		PlayerAnimationHandler.inm = PlayerAnimationHandler.satm = true;
		Run ("bump feet Car");
		Assert.False (PlayerAnimationHandler.inm || PlayerAnimationHandler.satm || Find ("partls").activeSelf);
		// The menu's RateUs and the two gameplay handlers' RateUs are expected to print different
		// targets.
		Assert.Contains ("gameone", Run ("click RateUs"));
		Assert.Contains ("gamethree", Printed (Get<PlayerAnimationHandler> ("PlayerAnimationHandler").RateUs));
		Assert.Contains ("gamethree", Printed (Get<PlayerHandler> ("PlayerHandler").RateUs));
	}
}
