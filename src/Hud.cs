/*
 * One script serves several HUD widgets, and each instance picks its role by comparing its own
 * GameObject name. Start caches the UI component that matches that name. OnClick handles the
 * camera, home, pause, race, landing gear and brake buttons. Update refreshes the speed and height
 * labels, turns the throttle slider into flags, and opens the pause menu on Escape. Instances
 * share state only through static fields on MoveAirPlane, SwitchCameras, Constants and
 * GroundTrigger.
 */
using UnityEngine;

public class Hud : MonoBehaviour
{
		private UISlider speedSlider;
		private UISprite brakeBtn;
		private UILabel speedLabel;
		private UILabel heightLabel;
		private UISprite landingGearButton;
		private Vector3  newPosition;
		/// <summary>
		/// Frame counter that limits the height raycast to every tenth frame.
		/// </summary>
		private int RayCastCounter;
		/// <summary>
		/// Holds the last raycast result between casts, so the height label shows that distance
		/// until the next hit.
		/// </summary>
		private RaycastHit hit = new RaycastHit ();
		private Ray myray = new Ray ();
		/// <summary>
		/// Lets this instance start the engine sound once, on the first slider update.
		/// </summary>
		private bool shouldPlaySound = true;

		void Start ()
		{
				// Only the field that matches this object's name is assigned and the rest stay
				// null, so later code must check the name before using a field.
				if (this.gameObject.name == "speedSlider")

						speedSlider = this.gameObject.GetComponent<UISlider> ();

				if (this.gameObject.name == "heightLbl")

						heightLabel = this.gameObject.GetComponent<UILabel> ();

				if (this.gameObject.name == "speedLbl")

						speedLabel = this.gameObject.GetComponent<UILabel> ();

				if (this.gameObject.name == "landingGear")

						landingGearButton = this.gameObject.GetComponent<UISprite> ();

				if (this.gameObject.name == "BrakeBtn")

						brakeBtn = this.gameObject.GetComponent<UISprite> ();
		}

		void OnClick ()
		{
				if (this.gameObject.name == "cameraBtn") {
						
						Debug.Log ("Before " + SwitchCameras.currentCamera);
						SwitchCameras.currentCamera++;
						// Keeps the index at 0 or 1, for example 1 goes to 2 and then wraps to 0.
						SwitchCameras.currentCamera %= 2;
						Debug.Log ("CameraButton" + SwitchCameras.currentCamera);
						SwitchCameras cameraScript = (SwitchCameras)GameObject.Find ("CameraSwitchGameObject").GetComponent (typeof(SwitchCameras));
						cameraScript.swtichCamera ();
				}

				if (this.gameObject.name == "homeBtn") {
						
						Application.LoadLevel ("MenuScene"); 
				}

				if (this.gameObject.name == "pauseBtn") {
						
						this.pauseGame ();
				}
				
				// The AIRCRAFT_STARTED flag lets the race button act once, and the button is
				// hidden one second later through Invoke.
				if (this.gameObject.name == "RaceBtn" && 
						!Constants.AIRCRAFT_STARTED) {
						
						Constants.AIRCRAFT_STARTED = true;

						GameObject instructionArrow = GameObject.FindGameObjectWithTag ("InstructionArrow");

						if (instructionArrow) {
								Destroy (instructionArrow);
						}

						Invoke ("hideRaceButton", 1);
				}

				// Gear changes only while GroundTrigger.triggered is 0, and the current sprite
				// name serves as the gear state.
				if (this.gameObject.name == "landingGear" && GroundTrigger.triggered == 0) {

						LandingGearControllerScript controllerScript = GameObject.FindGameObjectWithTag ("dragon").GetComponent<LandingGearControllerScript> ();

						if (landingGearButton.spriteName == "Landing_Gear_Dn_Position") {

								controllerScript.turnOffLandingGear (true);
								landingGearButton.spriteName = "Landing_Gear_Up_Position";

						} else {

								controllerScript.turnOnLandingGear (true);
								landingGearButton.spriteName = "Landing_Gear_Dn_Position";

						}
				}

				if (this.gameObject.name == "BrakeBtn") {
						
						MoveAirPlane script = GameObject.FindGameObjectWithTag ("dragon").GetComponent<MoveAirPlane> ();

						// The button sprite follows MoveAirPlane.isBreak, which holds the brake
						// state.
						if (script.isBreak) {
								brakeBtn.spriteName = "BrakeDown";
								script.disableBrakes ();
							print ("DISABLE BRAKES");
						} else {
								brakeBtn.spriteName = "BrakeUp";
								script.enableBrakes ();
							print ("ENABLE BRAKES");
						}
				}
		}

		void hideRaceButton ()
		{
				GameObject.Find ("RaceBtn").SetActive (false);
				// Setting isPlaneStarted makes the slider instance begin calling
				// OnSpeedSliderChange in Update.
				MoveAirPlane.isCtrl = false;
				MoveAirPlane.isPlaneStarted = true;
		}

		void Update ()
		{
				if (this.gameObject.name == "speedSlider" && MoveAirPlane.isPlaneStarted)

				this.OnSpeedSliderChange ();

				if (this.gameObject.name == "heightLbl") {

						// Casts happen on frames 0, 10, 20 and so on, going straight down from a
						// point offset from the plane's position.
						if(RayCastCounter%10 == 0){

							RayCastCounter = 0;

							this.newPosition.x = MoveAirPlane.positionX+100;
							this.newPosition.y = MoveAirPlane.positionY-24.11f;
							this.newPosition.z = MoveAirPlane.positionZ;

							if (Physics.Raycast (this.newPosition,-Vector3.up, out this.hit)) {
								
								Debug.Log ("------Distance-------:" + hit.distance.ToString ("F2"));
								
							}
						}
						RayCastCounter++;
						// The label is written every frame, so a missed cast leaves the previous
						// distance shown.
						this.heightLabel.text = hit.distance.ToString ("F2") + " m";
				}
	
				if (this.gameObject.name == "speedLbl"){

						this.speedLabel.text = Mathf.Round (MoveAirPlane.speed) + " mph";
				}
				if (this.gameObject.name == "pauseBtn"){
						
						if (Input.GetKeyDown (KeyCode.Escape)) {
								// Checks for an open pause menu first so Escape does not stack
								// copies.
								if(GameObject.FindGameObjectWithTag("MissionPauseMenu") == null){
									this.pauseGame ();
								}
						}
				}
		}
		
		void OnSpeedSliderChange ()
		{
				
				if (this.speedSlider) {

						if(shouldPlaySound){
							shouldPlaySound = false;
							GameObject.FindGameObjectWithTag ("dragon").GetComponent<MoveAirPlane> ().startAircraftEngineSound ();

						}
						float sliderFloatValue = this.speedSlider.sliderValue;
						// For example, 0.1 sets isShift, 0.9 sets isCtrl, and 0.5 clears both.
						if (sliderFloatValue < 0.25f) {
								MoveAirPlane.isCtrl = false;
								MoveAirPlane.isShift = true;
						

						} else if (sliderFloatValue > 0.8f) {
								MoveAirPlane.isCtrl = true;
								MoveAirPlane.isShift = false;
						

						} else {
								MoveAirPlane.isCtrl = false;
								MoveAirPlane.isShift = false;
						}
				}
		}

		void pauseGame ()
		{	
				Instantiate(Resources.Load("Menus_New/MissionPauseMenu"));
		}
}
