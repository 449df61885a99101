/*
 * Plays the dragon's flight script through the host's simulated tilt, input axes, keys, taps and
 * contacts, and checks the effects on its transform, rigid body, speed, game state, sounds and
 * radar. Each fact begins with Level() or Build(), which rebuild the scene and reset the statics
 * listed in GameTest, then advances time with Host.Frame or Host.Run before asserting.
 * MoveAirPlane's static fields such as speed and gameOver are read and written directly, so a fact
 * can force a branch by setting one before the next frame.
 */
using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
	[Fact]
	public void TiltPitchesBanksTurnsAndEasesBack()
	{
		Level();
		Vector3 start = s.dragon.transform.position;
		Host.Frame();
		// One frame at the starting speed is expected to move the dragon 1.6 units along world z,
		// checked to three decimals.
		Assert.Equal(1.6f, s.dragon.transform.position.z - start.z, 3);

		Host.Tilt(0, 0.5f, 0);
		Host.Run(1);
		// Euler x in 5..90 is a downward pitch in Unity's axes; the opposite tilt must then land
		// it in 270..355, which is -90 to -5 degrees.
		Assert.InRange(s.dragon.transform.eulerAngles.x, 5f, 90f);
		Assert.True(s.dragon.transform.position.y < 200f);
		Host.Tilt(0, -0.6f, 0);
		Host.Run(1);
		Assert.InRange(s.dragon.transform.eulerAngles.x, 270f, 355f);
		Host.Tilt(0, 0, 0);
		Host.Run(2);
		// Signed maps 359.5 to -0.5, so the range -1..1 accepts a level pitch reached from either
		// side after two seconds without tilt.
		Assert.InRange(Signed(s.dragon.transform.eulerAngles.x), -1f, 1f);

		Host.Tilt(0.5f, 0, 0);
		Host.Run(1);
		// Banking leaves z in 270..359, a roll of -90 to -1 degrees, and the heading must have
		// turned by 1 to 180 degrees with it.
		Assert.InRange(s.dragon.transform.eulerAngles.z, 270f, 359f);
		Assert.InRange(s.dragon.transform.eulerAngles.y, 1f, 180f);
		Host.Tilt(0.1f, 0, 0);
		Host.Run(5);
		// A small tilt of 0.1 still lets the bank ease back to within one degree of level over
		// five seconds.
		Assert.InRange(Signed(s.dragon.transform.eulerAngles.z), -1f, 1f);
	}

	// The stall, ground and key branches
	[Fact]
	public void StallGroundAndLiftBranches()
	{
		Level();
		// Dropping the speed to 250 before the frame takes the stall branch: gravity turns on, the
		// dragon sinks more than one unit and its pitch is held at exactly 0.
		MoveAirPlane.speed = 250;
		Host.Tilt(0, 0.5f, -0.3f);
		Host.Run(1);
		Assert.True(s.dragon.rigidbody.useGravity);
		Assert.True(s.dragon.transform.position.y < 199f);
		Assert.Equal(0f, s.dragon.transform.eulerAngles.x);

		Level();
		// After a ground contact the same low speed keeps gravity off, and a bank tilt gives a 15
		// degree heading while the roll stays level.
		Send("OnTriggerEnter", "Ground");
		MoveAirPlane.speed = 250;
		Host.Tilt(0.5f, 0, 0);
		Host.Run(1);
		Assert.False(s.dragon.rigidbody.useGravity);
		Assert.Equal(15f, s.dragon.transform.eulerAngles.y, 1);
		Assert.Equal(0f, s.dragon.transform.eulerAngles.z, 1);

		Level();
		Host.Tilt(0, 0.5f, -0.3f);
		Host.Run(0.5f);
		// Touching ground at 400 while pitched down keeps the pitch for a frame; it is zeroed only
		// once the landing gear counts as down.
		MoveAirPlane.speed = 400;
		Send("OnTriggerEnter", "Ground");
		Host.Frame();
		Assert.True(s.dragon.transform.eulerAngles.x > 5f);
		Mover.isLandingGearDown = true;
		Host.Frame();
		Assert.Equal(0f, s.dragon.transform.eulerAngles.x);

		// Key 1 puts the dragon back at height 200 with speed 800 within one frame.
		Host.SetKey("1", true);
		Host.Frame();
		Assert.Equal(200f, s.dragon.transform.position.y);
		Assert.Equal(800f, MoveAirPlane.speed);
	}

	[Fact]
	public void KeyboardPitchesBanksAndThrottles()
	{
		Level();
		MoveAirPlane.ismobile = false;
		// With ismobile off, 0.2 s of full Vertical input is expected to reach -20 degrees of
		// pitch.
		Host.SetAxis("Vertical", -1);
		Host.Run(0.2f);
		Assert.Equal(-20f, Signed(s.dragon.transform.eulerAngles.x), 1);
		Host.SetAxis("Vertical", 0);
		Host.SetAxis("Horizontal", 1);
		Host.Run(0.2f);
		Assert.True(Signed(s.dragon.transform.eulerAngles.z) < -5f);
		Host.SetAxis("Horizontal", 0);
		Host.SetKey("Fire1", true);
		Host.Run(0.2f);
		// Fire1 for 0.2 s lifts 800 to 820, and Fire2 for 0.4 s then takes 820 to 780: both are a
		// change of 100 per second.
		Assert.Equal(820f, MoveAirPlane.speed, 1);
		Host.SetKey("Fire1", false);
		Host.SetKey("Fire2", true);
		Host.Run(0.4f);
		Assert.Equal(780f, MoveAirPlane.speed, 1);
	}

	[Fact]
	public void HittingTheGroundCrashes()
	{
		Level();
		// The ground collision acts inside Send, so speed, state and the fall animation change
		// before any frame; the switch to CRASHED waits for the next one.
		Send("OnCollisionEnter", "Ground");
		Assert.Equal(0f, MoveAirPlane.speed);
		Assert.Equal(GameManager.GameState.CAMERAROTATION, State);
		Assert.True(s.dragon.GetComponent<Animation>().IsPlaying("fall"));
		Host.Frame();
		Assert.Equal(GameManager.GameState.CRASHED, State);
		Assert.Equal("crash", Manager.audio.clip.name);
		Assert.Equal(359f, GameObject.Find("EmptyBody").transform.eulerAngles.y, 1);
	}

	// Collisions count in GAMEPLAY only, and end the level once
	[Fact]
	public void CollisionsCountOnlyInGameplayBeforeTheEnd()
	{
		// Episode 1 level 1 starts in DRAGONTUTORIAL, where a ground collision changes neither
		// state nor speed.
		Level(1, 1);
		Send("OnCollisionEnter", "Ground");
		Assert.Equal(GameManager.GameState.DRAGONTUTORIAL, State);
		Assert.Equal(800f, MoveAirPlane.speed);

		Level();
		// After LevelCompleted, even with GAMEPLAY forced back, a ground collision no longer
		// crashes.
		Mover.LevelCompleted();
		Manager.ChangeState(GameManager.GameState.GAMEPLAY);
		Send("OnCollisionEnter", "Ground");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
	}

	[Fact]
	public void WaterSplashesWhileTouched()
	{
		Level();
		// Both splash emitters follow the water contact, on at enter and off at exit, while the
		// game keeps playing.
		Send("OnCollisionEnter", "Water");
		Assert.True(GameObject.Find("WaterSplash").particleEmitter.emit);
		Assert.True(GameObject.Find("WaterSplash2").particleEmitter.emit);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		Send("OnCollisionExit", "Water");
		Assert.False(GameObject.Find("WaterSplash").particleEmitter.emit);
		Assert.False(GameObject.Find("WaterSplash2").particleEmitter.emit);
	}

	[Fact]
	public void LevelCompletedRewardsAndShowsTheEnd()
	{
		Level();
		int parked = UserPrefs.vehiclesParked;
		Mover.LevelCompleted();
		Assert.Equal(GameManager.GameState.CAMERAROTATION, State);
		Assert.Equal("applause", Manager.audio.clip.name);
		// A completed level pays 30 coins, counts one more parked vehicle and stops the body
		// moving by making it kinematic.
		Assert.Equal(30, Manager.coins);
		Assert.Equal(parked + 1, UserPrefs.vehiclesParked);
		Assert.True(s.dragon.rigidbody.isKinematic);
		// LEVELCOMPLETE arrives between 5.9 and 6.1 s after completion.
		Host.Run(5.9f);
		Assert.Equal(GameManager.GameState.CAMERAROTATION, State);
		Host.Run(0.2f);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.Equal("levelSuccess", Manager.audio.clip.name);

		Level();
		Mover.LevelCompleted();
		Host.Frame();
		// A tap during the camera rotation skips the wait, and the pending switch does not fire
		// again: forcing CAMERAROTATION and waiting 6.1 s leaves it there.
		Host.Tap();
		Host.Frame();
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Manager.ChangeState(GameManager.GameState.CAMERAROTATION);
		Host.Run(6.1f);
		Assert.Equal(GameManager.GameState.CAMERAROTATION, State);
	}

	[Fact]
	public void CrashAnimationEndsTheGame()
	{
		Level();
		Vector3 at = s.dragon.transform.position;
		// The blast prefab is spawned at the dragon's position, gameOver becomes 4 and the dragon
		// is deactivated with speed 0.
		Mover.playCrashAnimationAndEndTheGame();
		Assert.Equal(at, GameObject.Find("BlastAnimationPrefab(Clone)").transform.position);
		Assert.Equal(4, MoveAirPlane.gameOver);
		Assert.False(s.dragon.activeSelf);
		Assert.Equal(0f, MoveAirPlane.speed);
	}

	[Fact]
	public void CrashForceThenResetKeys()
	{
		Level();
		Mover.crashForce = 100;
		// gameOver 1 with a crash force of 100 is handled in one frame: gameOver moves on to 2 and
		// the body gets a z velocity of 2.
		MoveAirPlane.gameOver = 1;
		Host.Frame();
		Assert.Equal(2, MoveAirPlane.gameOver);
		Assert.Equal(2f, s.dragon.rigidbody.velocity.z, 3);
		// The return key resets gameOver to 0 and puts the dragon at x 0, y 1.67.
		Host.SetKey("return", true);
		Host.Frame();
		Assert.Equal(0, MoveAirPlane.gameOver);
		Assert.Equal(1.67f, s.dragon.transform.position.y, 3);
		Assert.Equal(0f, s.dragon.transform.position.x, 3);

		MoveAirPlane.speed = 100;
		// F2 restores speed 800 and asks the host for the level named 3.
		Host.SetKey("f2", true);
		Host.Frame();
		Assert.Equal(800f, MoveAirPlane.speed);
		Assert.Equal("3", Host.levelAsked);
	}

	[Fact]
	public void ResetAxesTakesTheTiltAsBaseline()
	{
		Level();
		Host.Tilt(0, 0.5f, 0);
		// The first pair, baseline 0.5 then tilt 0.8, must give a vertical input of 0; the second,
		// baseline 0.05 then tilt 0.35, gives 0.35 - 0.05 = 0.3.
		MoveAirPlane.ResetAxes();
		Host.Tilt(0, 0.8f, 0);
		Host.Frame();
		Assert.Equal(0f, Mover.vertical);

		Host.Tilt(0, 0.05f, 0);
		MoveAirPlane.ResetAxes();
		Host.Tilt(0, 0.35f, 0);
		Host.Frame();
		Assert.Equal(0.3f, Mover.vertical, 3);
	}

	[Fact]
	public void AircraftSetUpCalls()
	{
		Level();
		// setAircraftInitialValues leaves isPlaneStarted false with speed 800 before the race
		// button, and sets it once RaceBtn was clicked.
		Mover.setAircraftInitialPosition(new Vector3(5, 60, 7));
		Assert.Equal(new Vector3(5, 60, 7), s.dragon.transform.position);
		MoveAirPlane.speed = 0;
		Mover.setAircraftInitialValues();
		Assert.False(MoveAirPlane.isPlaneStarted);
		Assert.Equal(800f, MoveAirPlane.speed);
		Click("RaceBtn");
		Mover.setAircraftInitialValues();
		Assert.True(MoveAirPlane.isPlaneStarted);

		s.dragon.rigidbody.useGravity = true;
		// The stub's Rigidbody.Step returns early for a kinematic body, so gravity turned on just
		// before does not pull it from height 60 over the frame.
		Mover.RemovePhysics();
		Host.Frame();
		Assert.True(s.dragon.rigidbody.isKinematic);
		Assert.Equal(60f, s.dragon.transform.position.y, 3);
	}

	[Fact]
	public void LeavingTheLevelRestoresTheMusic()
	{
		Level();
		// Entering a level turns the background music down to 0.1 and starts the wing flapping;
		// going home must destroy the dragon and undo both, with the swoop sound stopped too.
		BackgroundSoundManager sounds = SingeltonBase<BackgroundSoundManager>.Instance;
		Assert.Equal(0.1f, sounds.backgrpundmusicSource.volume);
		Assert.True(sounds.flappingWingsSource.isPlaying);
		Click("homeBtn");
		Host.Frame();
		Assert.True(s.dragon == null);
		Assert.Equal(1f, sounds.backgrpundmusicSource.volume);
		Assert.False(sounds.flappingWingsSource.isPlaying);
		Assert.False(sounds.swoopSoundSource.isPlaying);
	}

	[Fact]
	public void RadarPlacesFollowsHidesAndTurns()
	{
		Level();
		GameObject level = new GameObject("Level");
		GameObject[] checkpoints = { new GameObject("A"), new GameObject("B") };
		checkpoints[0].transform.position = new Vector3(100, 50, 1000);
		checkpoints[1].transform.position = new Vector3(-500, 0, 2000);
		// Parenting keeps world positions, so A stays at (100, 50, 1000) and B at (-500, 0, 2000).
		foreach (GameObject checkpoint in checkpoints) checkpoint.transform.parent = level.transform;
		RadarScript radar = new GameObject("Radar").AddComponent<RadarScript>();
		radar.createRadarIndicators(level.transform);
		Transform layer = GameObject.FindWithTag("radarLayer").transform;
		Assert.Equal(2, layer.childCount);
		Vector3 spot = layer.GetChild(0).localPosition;
		float z = s.dragon.transform.position.z;
		// An indicator's x is checkpoint z minus dragon z, divided by 50 and scaled by 0.0028; its
		// y is the checkpoint's world x scaled the same way and negated, so A at x 100 gives 100 /
		// 50 × -0.0028 = -0.0056.
		Assert.Equal((1000 - z) / 50 * 0.0028f, spot.x, 5);
		Assert.Equal(100f / 50 * -0.0028f, spot.y, 5);

		// A hidden indicator is no longer moved: after a frame A keeps its old x while B tracks
		// the dragon's new z.
		radar.hideFromRadar(checkpoints[0]);
		Assert.False(layer.GetChild(0).gameObject.activeSelf);
		Host.Frame();
		z = s.dragon.transform.position.z;
		Assert.Equal(spot.x, layer.GetChild(0).localPosition.x);
		Assert.Equal((2000 - z) / 50 * 0.0028f, layer.GetChild(1).localPosition.x, 5);
		Assert.Equal(-500f / 50 * -0.0028f, layer.GetChild(1).localPosition.y, 5);

		// rotateRadar sets the layer's local z angle to its third argument.
		radar.rotateRadar(0, 0, 30);
		Assert.Equal(30f, layer.localEulerAngles.z, 3);
	}
}
