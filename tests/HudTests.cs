/*
 * Checks the on-screen cockpit controls by setting the throttle slider and sending OnClick to
 * buttons, then running frames and reading MoveAirPlane's statics, sprite names, camera flags and
 * the tweened parts. Timing checks bracket each change between two Host.Run totals, such as the
 * gear counting as down between 9.9 and 10.1 s after the click.
 */
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	[Fact]
	public void ThrottleSliderSetsTheSpeedBands()
	{
		Level();
		AudioSource engine = s.dragon.audio;
		Assert.True(engine.isPlaying);
		// With the engine stopped here, the last check expects no throttle change to have started
		// it again.
		engine.Stop();
		UISlider slider = GameObject.Find("speedSlider").GetComponent<UISlider>();
		// Values 0.25 and 0.8 set neither flag while 0.1 sets isShift and 0.9 sets isCtrl, so the
		// low band lies below 0.25 and the high band above 0.8.
		foreach (float value in new[] { 0.25f, 0.8f })
		{
			slider.sliderValue = value;
			Host.Frame();
			Assert.False(MoveAirPlane.isCtrl || MoveAirPlane.isShift);
		}
		slider.sliderValue = 0.1f;
		Host.Frame();
		Assert.True(MoveAirPlane.isShift && !MoveAirPlane.isCtrl);
		// In the low band a speed of 700 is held for a full second.
		MoveAirPlane.speed = 700;
		Host.Run(1);
		Assert.Equal(700f, MoveAirPlane.speed);

		slider.sliderValue = 0.9f;
		Host.Frame();
		Assert.True(MoveAirPlane.isCtrl && !MoveAirPlane.isShift);
		// In the high band the speed climbs from 700 to 800 within one second.
		Host.Run(1);
		Assert.Equal(800f, MoveAirPlane.speed, 1);

		slider.sliderValue = 0.5f;
		Host.Frame();
		// The middle band neither lowers 900 nor leaves 700 below 800 after a second.
		MoveAirPlane.speed = 900;
		Host.Run(1);
		Assert.Equal(900f, MoveAirPlane.speed);
		MoveAirPlane.speed = 700;
		Host.Run(1);
		Assert.Equal(800f, MoveAirPlane.speed);
		Assert.False(engine.isPlaying);
	}

	// Braking holds the throttle back
	[Fact]
	public void BrakingStopsThrottleOnGroundAndAboveHalfSpeed()
	{
		Level();
		Click("BrakeBtn");
		GameObject.Find("speedSlider").GetComponent<UISlider>().sliderValue = 0.9f;
		// With the brake on and the slider high, 900 holds and 700 reaches only 802 after 1.2 s;
		// on the ground 500 holds for a second.
		MoveAirPlane.speed = 900;
		Host.Run(1);
		Assert.Equal(900f, MoveAirPlane.speed);
		MoveAirPlane.speed = 700;
		Host.Run(1.2f);
		Assert.Equal(802f, MoveAirPlane.speed, 1);
		Send("OnTriggerEnter", "Ground");
		MoveAirPlane.speed = 500;
		Host.Run(1);
		Assert.Equal(500f, MoveAirPlane.speed);
	}

	[Fact]
	public void SpeedAndHeightLabels()
	{
		Level();
		Assert.Equal("800 mph", s.speedLbl.text);
		// The height label is not refreshed every frame: 0.18 s after the move to y 100 it still
		// shows 175.89, and the next frame gives 75.89.
		Assert.Equal("175.89 m", s.heightLbl.text);
		Mover.setAircraftInitialPosition(new Vector3(0, 100, 0));
		Host.Run(0.18f);
		Assert.Equal("175.89 m", s.heightLbl.text);
		Host.Frame();
		Assert.Equal("75.89 m", s.heightLbl.text);
	}

	[Fact]
	public void CameraButtonSwitchesCameras()
	{
		Level();
		Assert.True(s.mainCamera.camera.enabled && !s.fixedCamera.camera.enabled);
		Assert.False(s.cockpitViewHUD.activeSelf);
		// Each click swaps which camera is enabled, and the cockpit HUD shows only with the fixed
		// camera.
		Click("cameraBtn");
		Assert.True(s.fixedCamera.camera.enabled && !s.mainCamera.camera.enabled);
		Assert.True(s.cockpitViewHUD.activeSelf);
		Click("cameraBtn");
		Assert.True(s.mainCamera.camera.enabled && !s.fixedCamera.camera.enabled);
		Assert.False(s.cockpitViewHUD.activeSelf);
		// With gameOver 2 a click still advances currentCamera to 1 but leaves the main camera on.
		MoveAirPlane.gameOver = 2;
		Click("cameraBtn");
		Assert.Equal(1, SwitchCameras.currentCamera);
		Assert.True(s.mainCamera.camera.enabled && !s.fixedCamera.camera.enabled);
	}

	[Fact]
	public void HomeButtonLoadsTheMenu()
	{
		Level();
		Click("homeBtn");
		Assert.Equal("MenuScene", Host.levelAsked);
	}

	[Fact]
	public void PauseOpensOneMenuOnEscape()
	{
		Level();
		Host.SetKey("escape", true);
		Host.Frame();
		Assert.Equal(1, Count("MissionPauseMenu"));
		Host.SetKey("escape", false);
		// A fresh escape press within 0.1 s leaves a single pause menu, whereas the pause button
		// opens another one.
		Host.SetKey("escape", true);
		Host.Run(0.1f);
		Assert.Equal(1, Count("MissionPauseMenu"));
		Click("pauseBtn");
		Assert.Equal(2, Count("MissionPauseMenu"));
	}

	[Fact]
	public void RaceButtonStartsTheRaceOnce()
	{
		Level();
		new GameObject("Arrow") { tag = "InstructionArrow" };
		// The first click marks the aircraft started and removes the instruction arrows; a second
		// click leaves a new arrow alone.
		Click("RaceBtn");
		Assert.True(Constants.AIRCRAFT_STARTED);
		Assert.Equal(0, Count("InstructionArrow"));
		new GameObject("Arrow") { tag = "InstructionArrow" };
		Click("RaceBtn");
		Assert.Equal(1, Count("InstructionArrow"));
		// Cleared here, isPlaneStarted is set again when the button disappears between 0.9 and 1.0
		// s after the first click, and isCtrl stays off.
		MoveAirPlane.isPlaneStarted = false;
		Host.Run(0.9f);
		Assert.NotNull(GameObject.Find("RaceBtn"));
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("RaceBtn"));
		Assert.False(MoveAirPlane.isCtrl);
		Assert.True(MoveAirPlane.isPlaneStarted);
	}

	[Fact]
	public void LandingGearLowersAndRetracts()
	{
		Level();
		Transform front = GameObject.FindWithTag("LandingGear_Front").transform;
		Transform left = GameObject.FindWithTag("LandingGear_Back_Left").transform;
		Transform right = GameObject.FindWithTag("LandingGear_Back_Right").transform;
		Click("landingGear");
		Assert.Equal("Landing_Gear_Dn_Position", s.landingGear.spriteName);
		// The front gear is at -50 after 7.5 s, isLandingGearDown turns true between 9.9 and 10.1
		// s, and by 15.1 s the front sits at -125 with both back gears at angle 0.
		Host.Run(7.5f);
		Assert.Equal(-50f, front.localPosition.y, 0);
		Host.Run(2.4f);
		Assert.False(Mover.isLandingGearDown);
		Host.Run(0.2f);
		Assert.True(Mover.isLandingGearDown);
		Host.Run(5);
		Assert.Equal(-125f, front.localPosition.y, 3);
		Assert.Equal(0f, Signed(left.localEulerAngles.z), 3);
		Assert.Equal(0f, Signed(right.localEulerAngles.z), 3);

		Click("landingGear");
		Assert.Equal("Landing_Gear_Up_Position", s.landingGear.spriteName);
		Assert.False(Mover.isLandingGearDown);
		// Raising for 15.1 s brings the front gear to 25 and the back gears to 85 and -85 degrees.
		Host.Run(15.1f);
		Assert.Equal(25f, front.localPosition.y, 3);
		Assert.Equal(85f, Signed(left.localEulerAngles.z), 3);
		Assert.Equal(-85f, Signed(right.localEulerAngles.z), 3);

		// Raised again before it counted as down: it stays up.
		Click("landingGear");
		Host.Run(5);
		Click("landingGear");
		Host.Run(6);
		Assert.False(Mover.isLandingGearDown);

		// On the ground a click does not lower the gear, so the up sprite stays.
		Send("OnTriggerEnter", "Ground");
		Click("landingGear");
		Assert.Equal("Landing_Gear_Up_Position", s.landingGear.spriteName);
	}

	[Fact]
	public void BrakeButtonAlternates()
	{
		Level();
		GameObject[] brakes = GameObject.FindGameObjectsWithTag("AircraftBrake");
		// Each click flips isBreak and the sprite, and within 8.1 s the brake parts reach -50
		// degrees or return to 0.
		Click("BrakeBtn");
		Assert.Equal("BrakeUp", s.brakeBtn.spriteName);
		Assert.True(Mover.isBreak);
		Host.Run(8.1f);
		foreach (GameObject brake in brakes) Assert.Equal(-50f, Signed(brake.transform.localEulerAngles.x), 3);
		Click("BrakeBtn");
		Assert.Equal("BrakeDown", s.brakeBtn.spriteName);
		Assert.False(Mover.isBreak);
		Host.Run(8.1f);
		foreach (GameObject brake in brakes) Assert.Equal(0f, Signed(brake.transform.localEulerAngles.x), 3);
	}
}
