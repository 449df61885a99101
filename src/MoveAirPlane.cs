/*
 * Flies the dragon-controlled body like an aircraft on every physics step, steering from
 * accelerometer tilt on mobile or from keyboard axes and fire buttons on desktop, with tutorial
 * variants that unlock each control only at its TutorialState step. Start resets the shared static
 * state, copies tuning values from Constants and records the device's resting tilt as the neutral
 * pose. FixedUpdate then picks the mobile or keyboard routine from ismobile and the current
 * GameManager state. Update drives the camera-rotation phase after a crash or a level completion.
 * Speed, gameOver, the Euler and position copies and the tilt calibration are static, so other
 * scripts can read them and they outlive scene loads until Start resets them.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Component on the flying body: each active step moves its transform forward by speed/10 × 0.02
/// and rotates it for pitch, yaw and roll. Animation and sound changes go to the object tagged
/// dragon through its DragonControl component and to the BackgroundSoundManager singleton.
/// </summary>
public class MoveAirPlane : MonoBehaviour
{
    
	/// <summary>
	/// Heading in degrees (0 to 360), copied from the transform at the start of every FixedUpdate,
	/// so other code can read it without a reference to this component.
	/// </summary>
	public static float airplaneAngleY = 0;
	
	
	/// <summary>
	/// Gains applied to curAc before clamping to [-1, 1] in forMobile; for example 0.03 × 10 gives
	/// 0.3, and 0.2 × 10 = 2 is clamped to 1.
	/// </summary>
	private static float sensH = 10.0f;
	private static float sensV = 10.0f;
	private static float smooth = 0.5f;
	
	private static Vector3 zeroAc;
	/// <summary>
	/// Read by forMobile to build the clamped GetAxis values that it logs.
	/// </summary>
	private static Vector3 curAc;
	/// <summary>
	/// True when the calibrated Y acceleration lay in [0, 0.1], meaning the device was roughly
	/// flat. In that case forMobile takes the raw Y delta as pitch input instead of using its case
	/// table. Set by Start and ResetAxes.
	/// </summary>
	static bool onTableRegion = false;

	
	/// <summary>
	/// Clamped per-axis tilt values, recomputed from curAc on each mobile step.
	/// </summary>
	static float GetAxisH;
	
	static float GetAxisV;
	static float GetAxisZ;
	
	
	/// <summary>
	/// Picks forMobile/forMobileTutorial over the keyboard routines. Start forces it to true, so
	/// the keyboard routines run only if other code clears it after Start.
	/// </summary>
	public static bool ismobile = true;
	
	private UIPanel stallPanel;
	
	/// <summary>
	/// While true, both mobile routines skip all steering and only clamp speed at zero, and both
	/// keyboard routines do nothing at all.
	/// </summary>
	private bool shouldStall = false;
	
	/// <summary>
	/// Latch that makes playBeepSound fire the stall beep once on each entry into the warning speed
	/// band. It is cleared whenever the speed leaves the band or the body is on the ground.
	/// </summary>
	bool isplayingBeep = false;
	public static bool startedFlying = true;

	/// <summary>
	/// Runs once per scene load. Because the statics survive scene changes, every flag and value
	/// that the step routines depend on is reset here before the first FixedUpdate.
	/// </summary>
	void Start()
	{
		// Lowers the music while flying; OnDestroy puts the volume back to 1.
		SingeltonBase<BackgroundSoundManager>.Instance.backgrpundmusicSource.volume = 0.1f;
		if(UserPrefs.isSound){
			SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Play();
		}
		
		isLevelFinished = false;
		emptyBody = GameObject.Find ("EmptyBody");
		// The scene needs an object tagged StallPanel that carries a UIPanel. Without it, this
		// line throws and the rest of Start does not run.
		stallPanel = GameObject.FindGameObjectWithTag ("StallPanel").GetComponent<UIPanel>();
		ismobile=true;
		//Adding Values to the Constants from Aircrafts Data Files
		aircraftMinimumSpeedToStall = Constants.AIRCRAFT_MINIMUM_SPEED_TO_STALL;
		accelecartionFactor = Constants.ACCELERATION_FACTOR;
		decelecartionFactor = Constants.DECELERATION_FACTOR;
		groundAccelecationFactor = Constants.GROUND_ACCELERATION_FACTOR;
		breakFactor = Constants.BREAK_FACTOR;
		
		airplaneAngleY = 0;
		rotationX = 0;
		rotationY = 0;
		rotationZ = 0;
		// Default launch speed. Episode 1 levels 3, 5 and 8 start at 1000 instead.
		speed = 800f;
		if(UserPrefs.currentEpisode==1)
		{
			if(UserPrefs.currentLevel==3 || UserPrefs.currentLevel==5 || UserPrefs.currentLevel==8)
				speed = 1000f;
		}
		// gameOver codes used in this class: 0 flying, 1 crash push pending, 2 crashed and waiting
		// for a restart key, 4 blown up by playCrashAnimationAndEndTheGame.
		gameOver = 0;
		// Gravity stays off while flying. The steering routines switch it on once an airborne
		// speed drops below stall speed.
		rigidbody.useGravity = false;
		isPlaneStarted = true;
		positionY =0.0f;
		// With isCtrl false and isShift true, neither the ctrl acceleration nor the
		// hold-half-max-speed branch of the mobile routines applies. Speed therefore stays where
		// it is unless other code changes these flags.
		isCtrl = false;
		isShift = true;
		
		onTableRegion = false; // We need to check this at first call
		// The current accelerometer reading becomes the neutral pose. forMobile subtracts these
		// constants, so tilt is measured from however the device was held at start.
		upSideMovementConstantZ = Input.acceleration.z;
		upSideMovementConstantY = Input.acceleration.y;
		// && binds before ||, and the trailing == 0 case already lies inside the first range, so
		// the test is simply Y in [0, 0.1]. For example Y = 0.05 counts as flat, while Y = -0.02
		// and Y = 0.3 do not.
		if(upSideMovementConstantY >= 0f && upSideMovementConstantY <= 0.1f || upSideMovementConstantY == 0f)
		{
			onTableRegion = true;
		}
		Debug.Log("Onstart starttable= "+onTableRegion);
		// The first level of episode 1 is the tutorial: the game switches to the tutorial state
		// and the tutorial menu opens after 3 seconds.
		if(UserPrefs.currentEpisode == 1 && UserPrefs.currentLevel == 1)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.DRAGONTUTORIAL);
			StartCoroutine(LoadMenu(3f));
		}
	}
	
	/// <summary>
	/// Waits the given number of seconds. It then switches to the tutorial-menu state unless an
	/// object tagged TutorialMenu already exists, restarts the dragon's flying animation and clears
	/// that object's world rotation. The tutorial routines start it once per step, guarded by
	/// LoadMenuCalled.
	/// </summary>
	IEnumerator LoadMenu(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(GameObject.FindGameObjectWithTag("TutorialMenu")==null)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.DRAGONTUTORIALMENU);
		}
		GameObject dragon = GameObject.FindGameObjectWithTag("dragon");
		dragon.GetComponent<DragonControl>().startFlying();
		dragon.transform.rotation = Quaternion.identity;
	}
	
	void FixedUpdate()
	{
		// One-shot: on the first step with no ground contact, aircraftTakeOff is scheduled one
		// second later. Invoke finds the method by this string, so the string must match the
		// method name.
		if(GroundTrigger.triggered == 0 && shouldNotifyTakeOff)
		{
			shouldNotifyTakeOff = false;
			Invoke("aircraftTakeOff",1.0f);
		}
		// Recomputed on every step from Constants, so the field initializers 20 and 40 only hold
		// until the first FixedUpdate.
		tempX = Constants.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR * Constants.AIRCRAFT_DEFAULT_HORIZONTAL_ROTATION_SENSITIVITY;
		tempY = Constants.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR * Constants.AIRCRAFT_DEFAULT_VERTICAL_ROTATION_SENSITIVITY;
		
		airplaneAngleY = transform.eulerAngles.y;
		
		 // The restart keys work only in state 2. They put the body back at (0, 1.67, 0) with zero
		 // rotation and gravity off.
		 if (gameOver == 2 && Input.GetKey("enter") || gameOver == 2 && Input.GetKey("return")){
	    	gameOver = 0;
			rigidbody.useGravity = false;
			transform.position = new Vector3(0.0f, 1.67f, 0.0f);
			transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f); 
		}
		// State 1 gives a single push of crashForce along the local forward axis and then moves to
		// state 2, so the force is applied only once.
		if(gameOver == 1){
            rigidbody.AddRelativeForce(0f, 0f, crashForce);
            gameOver = 2;

		}
		
		// While F2 is held, the scene at build index 3 is loaded and speed goes back to the
		// initial value.
		if(Input.GetKey("f2"))
		{
			speed =Constants.AIRCRAFT_INITIAL_SPEED;
			gameOver = 0;
			rigidbody.useGravity = false;
			Application.LoadLevel(3);
			
		}
		
		// Steering runs only in the GAMEPLAY and DRAGONTUTORIAL states; in every other state the
		// body keeps its last pose and is not translated.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY){
			
			if (ismobile == false) {
				forComputer();
			}

			else
			{
				forMobile();
			}

		}
		
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.DRAGONTUTORIAL){
			
			if (ismobile == false) {
				forComputerTutorial();
			}

			else
			{
				forMobileTutorial();
			}

		}	
	}
	
	/// <summary>
	/// Handles only the CAMERAROTATION state: it spins emptyBody about the down axis at 50 degrees
	/// per second and branches on whether the level ended by a crash or by completion.
	/// </summary>
	void Update()
	{

		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CAMERAROTATION)
		{
			if(isLevelFailOrComplete)
			{
				// While the state stays CAMERAROTATION after completion, a new ShowLevelComp is
				// started on every frame. The isLevelCompleteShown latch lets only the first one
				// that finishes change the state.
				StartCoroutine(ShowLevelComp());
			}
			emptyBody.transform.Rotate(Vector3.down * Time.deltaTime * 50);
			// Crash path: the state becomes CRASHED on the first frame, so this block stops
			// running after that.
			if (!isLevelFailOrComplete) {
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.VEHICLECRASHSOUND, GameManager.GameState.CRASHED);
			}
			// A mouse click skips the 6-second wait before the level-complete screen.
			if (isLevelFailOrComplete && Input.GetMouseButtonDown(0)) {
				if (!isLevelCompleteShown)
				{
					isLevelCompleteShown=true;
					
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND, GameManager.GameState.LEVELCOMPLETE);
				}
			}
			

		}
	}
	
	/// <summary>
	/// Fallback that shows the level-complete state 6 seconds after the camera rotation began,
	/// unless a click already did so.
	/// </summary>
	IEnumerator ShowLevelComp() {
			yield return new WaitForSeconds(6);
			if (!isLevelCompleteShown)  {
					isLevelCompleteShown=true;
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND, GameManager.GameState.LEVELCOMPLETE);
			}
	}
	
	/// <summary>
	/// Collisions count only during GAMEPLAY and before the level ends. Water starts the splash
	/// emitters and is not a crash; any other collider ends the level as a failure.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
	
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY && !isLevelFinished){
		Debug.Log("Dragon Collided "+collision.collider.name);
			
			if(collision.gameObject.tag == "Water"){
				
				GameObject.FindGameObjectWithTag("WaterSplash").particleEmitter.emit = true;
				GameObject.FindGameObjectWithTag("WaterSplash2").particleEmitter.emit = true;
			}
			else{
		
				SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Stop();
				SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Stop();
				
				// isLevelFinished makes further hits ignored. isLevelFailOrComplete false sends
				// Update down the crash path, and speed 0 stops the forward Translate.
				isLevelFinished = true;
				isLevelFailOrComplete = false;
				DragonControl dCont = (DragonControl)GameObject.FindGameObjectWithTag("dragon").GetComponent("DragonControl");
				speed = 0;
				dCont.startFalling();
		
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.CAMERAROTATION);
	
			}
		}
	}
	
	void OnCollisionStay(Collision collision) {
	}
	
	/// <summary>
	/// Stops the splash whenever the body leaves water, whatever the game state.
	/// </summary>
	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.tag == "Water"){			
				GameObject.FindGameObjectWithTag("WaterSplash").particleEmitter.emit = false;
				GameObject.FindGameObjectWithTag("WaterSplash2").particleEmitter.emit = false;
		}
	}
	/// <summary>
	/// Accelerometer steering. The order is: stall warning, gravity switch, roll input with a dead
	/// zone, pitch input from the tilt deltas, then (while gameOver is 0) applying rotations,
	/// self-levelling, translation and the speed update. Several values computed late in one step,
	/// such as diveSalto and rightLeftSoft, are only used on the next step.
	/// </summary>
	void forMobile()
	{
		
		// The gyro is enabled on every call; its attitude is only logged here.
		Input.gyro.enabled = true;
		
		Quaternion offsetRotation = Input.gyro.attitude;
		   
		GetAxisV = Mathf.Clamp(curAc.x * sensV, -1, 1);
		GetAxisH = Mathf.Clamp(curAc.y * sensH, -1, 1);
		GetAxisZ = Mathf.Clamp(curAc.z * 10.0f, -1, 1);
		
		Debug.Log("GetAxisV= " + GetAxisV + "      GetAxisH= " + GetAxisH + "      GetAxisZ= " + GetAxisZ + "    offsetRotation.w=" + offsetRotation.w + "    offsetRotation.x=" + offsetRotation.x + "    offsetRotation.y="
			+ offsetRotation.y + "    offsetRotation.z=" + offsetRotation.z);
		Debug.LogError("uz shouldStall=" + shouldStall);
		if(!shouldStall){
			Debug.LogError("uz shouldStall speed= "+speed);
			// Warning band: airborne and strictly between stall speed and stall speed + 80. With a
			// stall speed of 300, a speed of 350 beeps once, while 390 is outside the band and
			// re-arms the latch.
			if(GroundTrigger.triggered == 0 && speed>aircraftMinimumSpeedToStall && speed<aircraftMinimumSpeedToStall+80){
				Debug.LogError("uz before playBeepSound()");
				playBeepSound();
			}else{
				isplayingBeep = false;
			}
			
			// Below stall speed in the air, gravity turns on. Only Start, the gameOver restart and
			// F2 turn it back off.
			if(GroundTrigger.triggered ==0 && speed < aircraftMinimumSpeedToStall && rigidbody.useGravity == false){
			   		rigidbody.useGravity = true;
			}
				sideWayMovement = Input.acceleration.x;
				Debug.LogError("uz sideWayMovement="+Input.acceleration.x);
				// Dead zone: a sideways tilt of magnitude 0.2 or less counts as no roll input. For
				// example x = 0.15 becomes 0 and clears horizantelButton, which enables
				// auto-levelling further down, while x = 0.3 is kept as is.
				if(sideWayMovement > 0.20f){
					horizantelButton = true;
				}
				else if(sideWayMovement < -0.20f){
					horizantelButton = true;
				}
				else{
					sideWayMovement = 0.0f;
					horizantelButton = false;
				}
				// Pitch input is read only above stall speed; otherwise vertical keeps its value
				// from the previous step.
				if(speed>aircraftMinimumSpeedToStall){
					Debug.LogError("uz inside if speed>aircraftMinimumSpeedToStall  speed="+speed);
					upSideMovementY = Input.acceleration.y;
					upSideMovement = 1f * Input.acceleration.z;
					Debug.Log("Accerlation Y : "+upSideMovementY+"  Accerlation z : "+upSideMovement);
					tempMoveY = upSideMovementY - upSideMovementConstantY;
					tempZ = upSideMovement - upSideMovementConstantZ;
					Debug.Log("after minus tempMoveY=" + tempMoveY + "  tempZ=" + tempZ + "  onTableRegion=" + onTableRegion);
					
					// The first matching case wins. If no case matches (for example tempMoveY ≤ 0
					// with tempZ ≤ 0), vertical keeps its previous value. Traces: tempMoveY 0.2
					// with tempZ -0.3 gives vertical 0.3 (dive); tempMoveY -0.1 with tempZ 0.4
					// gives -0.4 (climb). Every case except the flat one sets verticalButton, and
					// nothing in this class clears it, so the pitch-return block below stops once
					// any case has matched.
					if(onTableRegion)
					{
						vertical = tempMoveY;
					}
					else if(tempMoveY>1f && tempZ>0f)
					{
						vertical = tempZ;
						verticalButton = true;
					}
					else if(tempMoveY>0f && tempZ<0f)
					{
						vertical=-1f * tempZ;
						verticalButton = true;
					}
					else if(tempMoveY>0f && tempZ>1f)
					{
						vertical = tempZ - 1f;
						if(vertical > 0f)
						{
							vertical = vertical * (-1);
						}
						verticalButton = true;
					}
					else if(tempMoveY<0f && tempZ>0f)
					{
						Debug.Log("tempMoveY<0 && tempZ>0");
						vertical = tempZ;
						if(vertical > 0f)
						{
							vertical = vertical * (-1);
						}
						verticalButton = true;
					}
					else if(tempMoveY>0f && tempZ>0f && tempMoveY<1f && tempZ<1f)
					{
						Debug.Log("inside tempMoveY>0 && tempZ>0 && tempMoveY<1 && tempZ<1");
						vertical = tempZ;
						if(vertical > 0f)
						{
							vertical = vertical * (-1);
						}
						verticalButton = true;
					}
				}
				Debug.Log("vertical=" + vertical);
				// The Euler angles and position are copied into statics for other scripts and for
				// the levelling math below. They are read before this step's rotations.
				if(gameOver == 0)
				{
					rotationX = transform.eulerAngles.x;
					rotationY = transform.eulerAngles.y;
					rotationZ = transform.eulerAngles.z;
					positionX = transform.position.x;
					positionY = transform.position.y;
					positionZ	  = transform.position.z;
					
						DragonControl dCont = (DragonControl)GameObject.FindGameObjectWithTag("dragon").GetComponent("DragonControl");
						// Zero or negative vertical means climb or glide: the flapping sound and
						// flying animation play. A positive X rotation tips the nose down, so a
						// negative vertical lifts it. In the air, pitching is blocked while the
						// dragon's local X lies in [250, 285], a band around 270, which is nose
						// straight up in Unity Euler angles. For example vertical -0.4 with tempY
						// 40 gives -0.4 × 0.02 × 40 × 3.5 = -1.12 degrees per step.
						if (vertical <= 0.0f)
						{
							SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Stop();
							if(SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.isPlaying == false && UserPrefs.isSound){
							SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Play();
							}
							dCont.startFlying();
							
							GameObject dragon = GameObject.FindGameObjectWithTag("dragon");
							if(GroundTrigger.triggered == 0 && speed > aircraftMinimumSpeedToStall){
								Debug.LogError("uz  dragon.transform.localEulerAngles.x="+dragon.transform.localEulerAngles.x);
								if(dragon.transform.localEulerAngles.x > 285 || dragon.transform.localEulerAngles.x < 250){
									transform.Rotate(vertical * TimeDeltaTimeReplacementFactor * tempY *3.5f, 0, 0);
								}
							}else if(GroundTrigger.triggered == 1 && speed > (aircraftMinimumSpeedToStall*1.5)){
								//Sets Looking Up
								transform.Rotate(vertical * TimeDeltaTimeReplacementFactor * tempY * 3.5f, 0, 0);
							}
							
						}
						// Dive rate is scaled by (0.8 - diveSalto), using the previous step's
						// diveSalto. At rotationX 30, diveSalto is 0.3 and the factor 0.5; when
						// nose-up (rotationX above 90) diveSalto is -0.2 and the factor 1.0. The
						// dive therefore slows as the nose drops and almost stops near 80 degrees.
						if(vertical>0.0f && speed>aircraftMinimumSpeedToStall && GroundTrigger.triggered == 0)
						{
							SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Stop();
								if(SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.isPlaying == false && UserPrefs.isSound) {							
									SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Play();
								}
							dCont.startSwooping();
							transform.Rotate((0.8f - diveSalto) * vertical * TimeDeltaTimeReplacementFactor * tempY * 5, 0, 0);
							
						}
						
						// Taxi steering: on the ground, sideways tilt yaws directly. For example x
						// = 0.5 gives 0.5 × 0.02 × 30 = 0.3 degrees per step.
						if(GroundTrigger.triggered ==1 && speed>10){
							float value = sideWayMovement*TimeDeltaTimeReplacementFactor*30f;
							transform.Rotate(0,value,0,0);
						}
						
							// In the air, yaw follows the bank through rightLeftSoft, so turning
							// comes from rolling.
							if(GroundTrigger.triggered ==0){
								float horizantel =  TimeDeltaTimeReplacementFactor  * tempX * rightLeftSoft*3.0f;
								transform.Rotate (0,horizantel,0,0);
							}
	
							// Roll input of 100 × 0.02 × (1 - |rightLeftSoft| - diveBlocker) × -x.
							// With x 0.5 and level flight this is -1 degree per step. The input
							// fades as the bank or the nose-down pitch grows and reaches nothing
							// at full bank.
							if(GroundTrigger.triggered == 0)
								transform.Rotate(0, 0, TimeDeltaTimeReplacementFactor * 100*((1-rightLeftFoftAbs-diveBlocker)* sideWayMovement *-1));
				
				// Bank to turn factor at 0.022 per degree: a bank of 30 gives -0.66, and 330 gives
				// 7.92 - 7.26 = 0.66. 7.92 is 360 × 0.022, which makes the two sides mirror each
				// other. Past about 45.5 degrees the clamp below saturates the factor at ±1.
				if(sideWayMovement <= 0.0f && rotationZ>0.0f && rotationZ<90)
					{
						rightLeftSoft = (rotationZ * 2.2f/100 ) * -1f;
					}
					if(sideWayMovement >=0.0f && rotationZ>270 )
					{
						rightLeftSoft = 7.92f - rotationZ * 2.2f / 100;
					}
					
					if(rightLeftSoft > 1.0f)
					{
						rightLeftSoft = 1.0f;
					}
					if(rightLeftSoft <-1.0f)
					{
						rightLeftSoft = -1.0f;
					}
					
					// Banks under about 0.45 degrees snap rightLeftSoft to 0, so near-level flight
					// does not drift in yaw.
					if(rightLeftSoft >-0.01 && rightLeftSoft <0.01)
					{
						rightLeftSoft = 0;
					}
					
					rightLeftFoftAbs = Mathf.Abs(rightLeftSoft);
					
					// At exactly 90 degrees neither test matches and diveSalto keeps its previous
					// value.
					if(rotationX < 90.0f)
					{
						diveSalto = rotationX/100;
					}
					if(rotationX >90.0f)
					{
						diveSalto = -0.2F;
					}
					// Up to about 0.45 just short of 90 degrees nose-down; it reduces roll
					// authority in steep dives.
					if(rotationX <90.0f)
					{
						diveBlocker = rotationX/200;
					}
					else
					{
						diveBlocker = 0.0f;
					}
					
					// When the roll input points back toward level, an extra rightLeftSoft × 1.6
					// degrees is added per step.
					if((rotationZ < 180.0f && sideWayMovement >0.0f))
					{

						transform.Rotate(0,0,rightLeftSoft  * TimeDeltaTimeReplacementFactor * 80);	
					}
					if((rotationZ > 180.0f && sideWayMovement <0.0f))
					{
						transform.Rotate(0,0,rightLeftSoft   * TimeDeltaTimeReplacementFactor * 80);	
					}

					// With no roll input, the body rolls back toward level at |rightLeftSoft| × 1
					// degree per step. Near-inverted banks between 135 and 225 degrees are not
					// levelled.
					if(horizantelButton == false)
					{
						if(rotationZ < 135.0f)
						{
							transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * -50);	
						}
						
						if(rotationZ > 225.0f)
						{
							transform.Rotate(0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * 50);	
						}
					}

					// Without pitch input in the air, the nose returns toward 0 at 1 degree per
					// step: down-pitch (0 to 180) is reduced and up-pitch (above 180) is raised.
					if(verticalButton == false && GroundTrigger.triggered == 0)
					{
						if(rotationX >0 && rotationX <180)
						{
							transform.Rotate(TimeDeltaTimeReplacementFactor * -50,0,0);
						}
						
						if(rotationX >0 && rotationX >180)
						{
							transform.Rotate(TimeDeltaTimeReplacementFactor * 50,0,0);
						}
					}
					
					if(isBreak)
					{
						breakFactor = 20;
					}
					// On the ground below 1.5 times the stall speed with the gear down, a
					// nose-down pitch between 0 and 50 degrees is zeroed while yaw and roll are
					// kept, so the body sits flat while taxiing.
					if(GroundTrigger.triggered   == 1 && speed < (Constants.AIRCRAFT_MINIMUM_SPEED_TO_STALL*1.5f))
					{
						if(transform.eulerAngles.x < 50f)
						{
							if(transform.eulerAngles.x > 0f && isLandingGearDown)
							{
								transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, transform.eulerAngles.z);
							}
						}
					}
					
					// The fixed 0.02 factor stands in for the frame time. At speed 800 the move is
					// 800 / 10 × 0.02 = 1.6 units per physics step, which is 80 units per second
					// with a 0.02 s fixed timestep.
					transform.Translate(0,0,speed / 10 * TimeDeltaTimeReplacementFactor);
					
					// Ctrl acceleration. While braking the branch is empty, so speed is held
					// rather than reduced.
					if(GroundTrigger.triggered == 1 && isCtrl)
					{
						if(isBreak && speed > (0f))
						{
						}
						else
						{
							if(speed < Constants.AIRCRAFT_MAX_SPEED)speed += TimeDeltaTimeReplacementFactor * groundAccelecationFactor;
						}
					}
					if(GroundTrigger.triggered == 0 && isCtrl)
					{
						if(isBreak && speed > Constants.AIRCRAFT_MAX_SPEED / 2f)
						{

						}
						else
						{
							if(speed <= Constants.AIRCRAFT_MAX_SPEED)speed += TimeDeltaTimeReplacementFactor * accelecartionFactor;
						}
					}
					// With neither ctrl nor shift and no brake, speed is pulled up toward half the
					// maximum and snapped to it within ±5. If the maximum is 1400, a speed of 696
					// snaps to 700. Speeds above the target are not lowered here.
					if (isCtrl == false && isShift == false) {
					if(!isBreak)
					{
						float myVelocity =Constants.AIRCRAFT_MAX_SPEED / 2f;
						if(speed != myVelocity && speed<=Constants.AIRCRAFT_MAX_SPEED / 2f)
						{
							speed += TimeDeltaTimeReplacementFactor * accelecartionFactor;
						}
						if(speed > (myVelocity-5) && speed < (myVelocity + 5))
						{
							speed = myVelocity;
						}
					}
					}
					if(speed<0.0f)
					{
						speed=0.0f;
					}
					
					// upLift is 0 above stall speed and -50 below it, but never negative on the
					// ground.
					if(speed > aircraftMinimumSpeedToStall){
					upLift = 0;
					}else{
						upLift = -50;
					}
					
					if(GroundTrigger.triggered == 1 && upLift < 0){
						upLift = 0;
					}
					
					// While key 1 is held, the body jumps to altitude 200 at half the maximum
					// speed.
					if(Input.GetKey("1"))
					{
						transform.position = new Vector3(transform.position.x  ,200.0f,  transform.position.z);
						speed=Constants.AIRCRAFT_MAX_SPEED / 2f;
					}
				}
		}
		else
		{
			// Stall branch: no steering or movement at all, only a floor at zero speed.
			if(speed <= 0)
			{
				speed =0;
			}
		}
	}
	
	/// <summary>
	/// Same pipeline as forMobile without the flat-device case or the dragon pitch band, with each
	/// control gated by TutorialState: 3 climb, 2 dive, 4 turning and levelling, 1 and 5 only open
	/// the menu, 6 places the ring. Nothing in this class clears LoadMenuCalled, so each step's
	/// menu opens at most once until other code clears it.
	/// </summary>
	void forMobileTutorial()
	{
		if(!shouldStall){
			if(GroundTrigger.triggered == 0 && speed>aircraftMinimumSpeedToStall && speed<aircraftMinimumSpeedToStall+80){
				playBeepSound();
			}else{
				isplayingBeep = false;
			}
			
			if(GroundTrigger.triggered ==0 && speed < aircraftMinimumSpeedToStall && rigidbody.useGravity == false){
			   		rigidbody.useGravity = true;
			}
			
				sideWayMovement = Input.acceleration.x;
				if(sideWayMovement > 0.20f){
					horizantelButton = true;
				}
				else if(sideWayMovement < -0.20f){
					horizantelButton = true;
				}
				else{
					sideWayMovement = 0.0f;
					horizantelButton = false;
				}
				
				if(speed>aircraftMinimumSpeedToStall){
					upSideMovementY = Input.acceleration.y;
					upSideMovement = Input.acceleration.z;
					
					tempMoveY = upSideMovementY - upSideMovementConstantY;
					tempZ = upSideMovement - upSideMovementConstantZ;
					if(tempMoveY>1f && tempZ>0f)
					{
						vertical = tempZ;
						verticalButton = true;
					}
					else if(tempMoveY>0f && tempZ<0f)
					{
						vertical=-1f * tempZ;
						verticalButton = true;
					}
					else if(tempMoveY>0f && tempZ>1f)
					{
						vertical = tempZ - 1f;
						if(vertical > 0f)
						{
							vertical = vertical * (-1);
						}
						verticalButton = true;
					}
					else if(tempMoveY<0f && tempZ>0f)
					{
						vertical = tempZ;
						if(vertical > 0f)
						{
							vertical = vertical * (-1);
						}
						verticalButton = true;
					}
					else if(tempMoveY>0f && tempZ>0f && tempMoveY<1f && tempZ<1f)
					{
						vertical = tempZ;
						if(vertical > 0f)
						{
							vertical = vertical * (-1);
						}
						verticalButton = true;
					}
				}
				
				if(gameOver == 0)
				{
					rotationX = transform.eulerAngles.x;
					rotationY = transform.eulerAngles.y;
					rotationZ = transform.eulerAngles.z;
					positionX = transform.position.x;
					positionY = transform.position.y;
					positionZ	  = transform.position.z;
					
					if(TutorialState == 1 && LoadMenuCalled ==false)
					{
						StartCoroutine(LoadMenu(3f));
						LoadMenuCalled = true;
					}
					
					DragonControl dCont = (DragonControl)GameObject.FindGameObjectWithTag("dragon").GetComponent("DragonControl");
					if (TutorialState == 3 && vertical <= 0.0f)
					{
						SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Stop();
						if(SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.isPlaying == false && UserPrefs.isSound){
							SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Play();
						}
						dCont.startFlying();
						GameObject dragon = GameObject.FindGameObjectWithTag("dragon");
						if(GroundTrigger.triggered == 0 && speed > aircraftMinimumSpeedToStall){
							transform.Rotate(vertical * TimeDeltaTimeReplacementFactor * tempY * 3.5f, 0, 0);
							if(LoadMenuCalled ==false)
							{
							StartCoroutine(LoadMenu(3f));
							LoadMenuCalled = true;
							}
						}else if(GroundTrigger.triggered == 1 && speed > (aircraftMinimumSpeedToStall*1.5)){
							transform.Rotate(vertical * TimeDeltaTimeReplacementFactor * tempY * 3.5f, 0, 0);
						}
					}
					if(TutorialState == 2 && vertical>0.0f && speed>aircraftMinimumSpeedToStall && GroundTrigger.triggered == 0)
					{
						SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Stop();
						if(SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.isPlaying == false && UserPrefs.isSound) {							
							SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Play();
						}
						dCont.startSwooping();
						transform.Rotate((0.8f - diveSalto) * vertical * TimeDeltaTimeReplacementFactor * tempY * 5, 0, 0);
						if(LoadMenuCalled ==false)
						{
						StartCoroutine(LoadMenu(3f));
						LoadMenuCalled = true;
						}
					}
					
					// Turning, bank levelling, pitch return and ground flattening all run only in
					// step 4.
					if(TutorialState == 4)
					{
						if(GroundTrigger.triggered ==1 && speed>10){
							float value = sideWayMovement*TimeDeltaTimeReplacementFactor*30f;
							transform.Rotate(0,value,0,0);
						}
						if(GroundTrigger.triggered ==0){
							float horizantel =  TimeDeltaTimeReplacementFactor  * tempX * rightLeftSoft*3.0f;
							transform.Rotate (0,horizantel,0,0);
						}
						
						if(GroundTrigger.triggered == 0)
							transform.Rotate(0, 0, TimeDeltaTimeReplacementFactor * 100*((1-rightLeftFoftAbs-diveBlocker)* sideWayMovement *-1));
						
						if(sideWayMovement <= 0.0f && rotationZ>0.0f && rotationZ<90)
						{
							rightLeftSoft = (rotationZ * 2.2f/100 ) * -1f;
							if(LoadMenuCalled ==false)
							{
							StartCoroutine(LoadMenu(3f));
							LoadMenuCalled = true;
							}
						}
						if(sideWayMovement >=0.0f && rotationZ>270 )
						{
							rightLeftSoft = 7.92f - rotationZ * 2.2f / 100;
							if(LoadMenuCalled ==false)
							{
							StartCoroutine(LoadMenu(3f));
							LoadMenuCalled = true;
							}
						}
						if(rightLeftSoft > 1.0f)
						{
							rightLeftSoft = 1.0f;
						}
						if(rightLeftSoft <-1.0f)
						{
							rightLeftSoft = -1.0f;
						}
						if(rightLeftSoft >-0.01 && rightLeftSoft <0.01)
						{
							rightLeftSoft = 0;
						}
						
						rightLeftFoftAbs = Mathf.Abs(rightLeftSoft);
						
						if(rotationX < 90.0f)
						{
							diveSalto = rotationX/100;
						}
						if(rotationX >90.0f)
						{
							diveSalto = -0.2F;
						}
						if(rotationX <90.0f)
						{
							diveBlocker = rotationX/200;
						}
						else
						{
							diveBlocker = 0.0f;
						}
						
						if((rotationZ < 180.0f && sideWayMovement >0.0f))
						{
							transform.Rotate(0,0,rightLeftSoft  * TimeDeltaTimeReplacementFactor * 80);	
						}
						if((rotationZ > 180.0f && sideWayMovement <0.0f))
						{
							transform.Rotate(0,0,rightLeftSoft   * TimeDeltaTimeReplacementFactor * 80);	
						}
						
						if(horizantelButton == false)
						{
							if(rotationZ < 135.0f)
							{
								transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * -50);	
							}
							
							if(rotationZ > 225.0f)
							{
								transform.Rotate(0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * 50);	
							}
						}
						
						if(verticalButton == false && GroundTrigger.triggered == 0)
						{
							if(rotationX >0 && rotationX <180)
							{
								transform.Rotate(TimeDeltaTimeReplacementFactor * -50,0,0);
							}
							
							if(rotationX >0 && rotationX >180)
							{
								transform.Rotate(TimeDeltaTimeReplacementFactor * 50,0,0);
							}
						}
						
						if(isBreak)
						{
							breakFactor = 20;
						}
						if(GroundTrigger.triggered   == 1 && speed < (Constants.AIRCRAFT_MINIMUM_SPEED_TO_STALL*1.5f))
						{
							if(transform.eulerAngles.x < 50f)
							{
								if(transform.eulerAngles.x > 0f && isLandingGearDown)
								{
									transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, transform.eulerAngles.z);
								}
							}
						}
					}
			
				// Forward motion and throttle still apply in every tutorial step while gameOver is
				// 0.
				transform.Translate(0,0,speed / 10 * TimeDeltaTimeReplacementFactor);
				if(TutorialState ==5 && LoadMenuCalled ==false)
				{
					StartCoroutine(LoadMenu(3f));
					LoadMenuCalled = true;
				}
				
				// Step 6 activates the inactive TutorialRing, places it 300 units along world +Z
				// from the dragon (not along its heading), then sets TutorialState back to 0.
				if(TutorialState == 6 && LoadMenuCalled == false)
				{
					GameObject tutorialRing = findEvenInactive("TutorialRing");
					tutorialRing.SetActive(true);
					tutorialRing.transform.position = GameObject.FindGameObjectWithTag("dragon").transform.position;
					tutorialRing.transform.position = new Vector3(tutorialRing.transform.position.x,tutorialRing.transform.position.y,tutorialRing.transform.position.z + 300);
					LoadMenuCalled = true;
					TutorialState =0;
				}
				
				if(GroundTrigger.triggered == 1 && isCtrl)
				{
					if(isBreak && speed > (0f))
					{
					}
					else
					{
						if(speed < Constants.AIRCRAFT_MAX_SPEED)speed += TimeDeltaTimeReplacementFactor * groundAccelecationFactor;
					}
				}
				if(GroundTrigger.triggered == 0 && isCtrl)
				{
					if(isBreak && speed > Constants.AIRCRAFT_MAX_SPEED / 2f)
					{

					}
					else
					{
						if(speed <= Constants.AIRCRAFT_MAX_SPEED)speed += TimeDeltaTimeReplacementFactor * accelecartionFactor;
					}
				}
				if (isCtrl == false && isShift == false) {
				if(!isBreak)
				{
					float myVelocity =Constants.AIRCRAFT_MAX_SPEED / 2f;
					if(speed != myVelocity && speed<=Constants.AIRCRAFT_MAX_SPEED / 2f)
					{
						speed += TimeDeltaTimeReplacementFactor * accelecartionFactor;
					}
					if(speed > (myVelocity-5) && speed < (myVelocity + 5))
					{
						speed = myVelocity;
					}
				}
				}
				if(speed<0.0f)
				{
					speed=0.0f;
				}
				
				if(speed > aircraftMinimumSpeedToStall){
				upLift = 0;
				}else{
					upLift = -50;
				}
				
				if(GroundTrigger.triggered == 1 && upLift < 0){
					upLift = 0;
				}
				
				if(Input.GetKey("1"))
				{
					transform.position = new Vector3(transform.position.x  ,200.0f,  transform.position.z);
					speed=Constants.AIRCRAFT_MAX_SPEED / 2f;
				}
			}
		}
		else
		{
			if(speed <= 0)
			{
				speed =0;
			}
		}
	}
	/// <summary>
	/// Keyboard steering: a negative Vertical axis climbs, a positive one dives, and Horizontal
	/// rolls. Fire1 accelerates and Fire2 slows, with ground and air factors. Nothing happens
	/// unless gameOver is 0 and no stall is forced.
	/// </summary>
	void forComputer()
	{
		if(gameOver == 0 && shouldStall == false)
		{
			if(GroundTrigger.triggered ==0 && speed < aircraftMinimumSpeedToStall)
			{
			   		rigidbody.useGravity = true;
			}
			
			rotationX = transform.eulerAngles.x;
			rotationY = transform.eulerAngles.y;
			rotationZ = transform.eulerAngles.z;
			positionX = transform.position.x;
			positionY = transform.position.y;
			positionZ	  = transform.position.z;
				
				DragonControl dCont = (DragonControl)GameObject.FindGameObjectWithTag("dragon").GetComponent("DragonControl");
				if (Input.GetAxis("Vertical") < 0.0f)
				{
					SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Stop();
					if(SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.isPlaying == false && UserPrefs.isSound){
						SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Play();
					}
					dCont.startFlying();
					if(GroundTrigger.triggered == 0 && speed > aircraftMinimumSpeedToStall){
						// This local vertical shadows the field of the same name used by the
						// mobile routines. The climb rate here uses 2.5 instead of the 3.5 used on
						// mobile.
						float vertical = Input.GetAxis("Vertical") * TimeDeltaTimeReplacementFactor * 2.5f * tempY;
						GameObject dragon = GameObject.FindGameObjectWithTag("dragon");
						if(dragon.transform.localEulerAngles.x > 285f || dragon.transform.localEulerAngles.x < 250f){
							transform.Rotate(vertical,0,0);
						}
					}else if(GroundTrigger.triggered == 1 && speed > (aircraftMinimumSpeedToStall*1.5) ){
						//Sets Looking Up
						float vertical = Input.GetAxis("Vertical") * TimeDeltaTimeReplacementFactor * tempY;
						transform.Rotate(vertical,0,0);
					}
				}
				if(Input.GetAxis("Vertical") > 0.0f && speed > aircraftMinimumSpeedToStall && GroundTrigger.triggered == 0)
				{
					SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Stop();
						if(SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.isPlaying == false && UserPrefs.isSound) {							
							SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Play();
						}
					dCont.startSwooping();
					float vertical = (0.8f - diveSalto) * (Input.GetAxis("Vertical") * TimeDeltaTimeReplacementFactor * tempY * 5);
					transform.Rotate(vertical,0,0);
					
				}
				
				// On the ground this value is only logged, so the keyboard routine has no taxi
				// yaw.
				if(GroundTrigger.triggered == 1){
					float value = Input.GetAxis("Horizontal") * TimeDeltaTimeReplacementFactor * 100;
					Debug.Log("----- Is triggered------ "+value);
				}
					if(GroundTrigger.triggered == 0){
						float horizantel =  TimeDeltaTimeReplacementFactor  * tempX * rightLeftSoft*3.0f;
						Debug.Log("----- Is Not triggered------ "+horizantel);
						transform.Rotate (0,horizantel,0,0);
					}

					if(GroundTrigger.triggered == 0)transform.Rotate(0,0,TimeDeltaTimeReplacementFactor * 100*((1-rightLeftFoftAbs-diveBlocker)*Input.GetAxis("Horizontal")*-1));
				
				if(Input.GetAxis("Horizontal") <= 0.0f && rotationZ>0.0f && rotationZ<90)
				{
					rightLeftSoft = (rotationZ * 2.2f/100 ) * -1f;
				}
				if(Input.GetAxis("Horizontal") >=0.0f && rotationZ>270 )
				{
					rightLeftSoft = 7.92f - rotationZ * 2.2f / 100;
				}
				if(rightLeftSoft > 1.0f)
				{
					rightLeftSoft = 1.0f;
				}
				if(rightLeftSoft <-1.0f)
				{
					rightLeftSoft = -1.0f;
				}
				if(rightLeftSoft >-0.01 && rightLeftSoft <0.01)
				{
					rightLeftSoft = 0;
				}
				rightLeftFoftAbs = Mathf.Abs(rightLeftSoft);
				if(rotationX < 90.0f)
				{
					diveSalto = rotationX/100;
				}
				if(rotationX >90.0f)
				{
					diveSalto = -0.2F;
				}
				if(rotationX <90.0f)
				{
					diveBlocker = rotationX/200;
				}
				else
				{
					diveBlocker = 0.0f;
				}
				if((rotationZ < 180.0f && Input.GetAxis("Horizontal")>0.0f))
				{

					transform.Rotate(0,0,rightLeftSoft * TimeDeltaTimeReplacementFactor * 80);	
				}
				if((rotationZ > 180.0f && Input.GetAxis("Horizontal")<0.0f))
				{
					transform.Rotate(0,0,rightLeftSoft * TimeDeltaTimeReplacementFactor * 80);	
				}
				// With no Horizontal button held, the bank levels at up to 2 degrees per step,
				// twice the mobile rate.
				if(!Input.GetButton("Horizontal"))
				{
					if(rotationZ <135.0f)
					{
						transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * -100);	
					}
					
					if(rotationZ > 225.0f)
					{
						transform.Rotate(0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * 100);	
					}
				}
				
				// The keyboard routine flattens on the ground below half the maximum speed rather
				// than below 1.5 times the stall speed.
				if(GroundTrigger.triggered ==1 && speed < Constants.AIRCRAFT_MAX_SPEED /2 )
				{
					if(transform.eulerAngles.x < 50.0f)
					{
						if(transform.eulerAngles.x > 0.0f && isLandingGearDown)
						{
							transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, transform.eulerAngles.z);
						}
					}
				}
				
			transform.Translate(0,0,speed / 10 * TimeDeltaTimeReplacementFactor);
			
			
			
			if(GroundTrigger.triggered == 1 && Input.GetButton("Fire1") && speed<Constants.AIRCRAFT_MAX_SPEED )
			{
				speed +=TimeDeltaTimeReplacementFactor* groundAccelecationFactor;
			}
			if(GroundTrigger.triggered == 1 && Input.GetButton("Fire2") && speed >0.0f)
			{
				speed -=TimeDeltaTimeReplacementFactor* groundAccelecationFactor;
			}
		
			if(GroundTrigger.triggered == 0 && Input.GetButton("Fire1") && speed<Constants.AIRCRAFT_MAX_SPEED )
			{
				speed+=TimeDeltaTimeReplacementFactor* accelecartionFactor;
			}
			// In the air Fire2 lowers speed without a floor of its own; the zero clamp just below
			// catches it.
			if(GroundTrigger.triggered == 0 && Input.GetButton("Fire2") )
			{
				speed-=TimeDeltaTimeReplacementFactor* decelecartionFactor;
			}
			if(speed<= 0.0f)
			{
				speed=0.0f;
			}
				if(speed > aircraftMinimumSpeedToStall){
					upLift = 0;
				}else{
					upLift = -50;
				}
				
				if(GroundTrigger.triggered == 1 && upLift < 0){
					upLift = 0;
				}
			if(Input.GetKey("1"))
			{
				transform.position = new Vector3(transform.position.x  ,200.0f,  transform.position.z);
				// Debug jump at a fixed speed of 700, unlike the half-maximum speed used by the
				// mobile routines.
				speed=700;
			}
		}
	}
	
	/// <summary>
	/// Keyboard counterpart of forMobileTutorial, with the same TutorialState gating, the same menu
	/// triggers once per step, and the step 6 ring placement.
	/// </summary>
	void forComputerTutorial()
	{
		if(gameOver == 0 && shouldStall == false)
		{
			if(GroundTrigger.triggered ==0 && speed < aircraftMinimumSpeedToStall)
			{
			   		rigidbody.useGravity = true;
			}
			
			rotationX = transform.eulerAngles.x;
			rotationY = transform.eulerAngles.y;
			rotationZ = transform.eulerAngles.z;
			positionX = transform.position.x;
			positionY = transform.position.y;
			positionZ	  = transform.position.z;
			
			DragonControl dCont = (DragonControl)GameObject.FindGameObjectWithTag("dragon").GetComponent("DragonControl");
				
			
				if(TutorialState == 1 && LoadMenuCalled == false)
				{
					StartCoroutine(LoadMenu(3f));
					LoadMenuCalled = true;
				}
				
				if (TutorialState == 3 && Input.GetAxis("Vertical") < 0.0f)
				{
					SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Stop();
					if(SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.isPlaying == false && UserPrefs.isSound){
						SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Play();
					}
					dCont.startFlying();
					if(GroundTrigger.triggered == 0 && speed > aircraftMinimumSpeedToStall){
						float vertical = Input.GetAxis("Vertical") * TimeDeltaTimeReplacementFactor * 2.5f * tempY;
						GameObject dragon = GameObject.FindGameObjectWithTag("dragon");
						if(dragon.transform.localEulerAngles.x > 285f || dragon.transform.localEulerAngles.x < 250f){
							transform.Rotate(vertical,0,0);
							if(LoadMenuCalled ==false)
							{
							StartCoroutine(LoadMenu(3f));
							LoadMenuCalled = true;
							}
						}
					}else if(GroundTrigger.triggered == 1 && speed > (aircraftMinimumSpeedToStall*1.5) ){
						//Sets Looking Up
						float vertical = Input.GetAxis("Vertical") * TimeDeltaTimeReplacementFactor * tempY;
						transform.Rotate(vertical,0,0);
					}
				}			
				 if(TutorialState == 2 && Input.GetAxis("Vertical") > 0.0f && speed > aircraftMinimumSpeedToStall && GroundTrigger.triggered == 0)
				{
					SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Stop();
						if(SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.isPlaying == false && UserPrefs.isSound) {							
							SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Play();
						}
					dCont.startSwooping();
					float vertical = (0.8f - diveSalto) * (Input.GetAxis("Vertical") * TimeDeltaTimeReplacementFactor * tempY * 5);
					transform.Rotate(vertical,0,0);
					if(LoadMenuCalled ==false)
					{
					StartCoroutine(LoadMenu(3f));
					LoadMenuCalled = true;
					}
				}
				
				if(TutorialState == 4)
				{
					
						if(GroundTrigger.triggered == 1){
							float value = Input.GetAxis("Horizontal") * TimeDeltaTimeReplacementFactor * 100;
							Debug.Log("----- Is triggered------ "+value);
						}

						if(GroundTrigger.triggered == 0){
							float horizantel =  TimeDeltaTimeReplacementFactor  * tempX * rightLeftSoft*3.0f;
							Debug.Log("----- Is Not triggered------ "+horizantel);
							transform.Rotate (0,horizantel,0,0);
						}
	
						if(GroundTrigger.triggered == 0)transform.Rotate(0,0,TimeDeltaTimeReplacementFactor * 100*((1-rightLeftFoftAbs-diveBlocker)*Input.GetAxis("Horizontal")*-1));
					
		
							
						if(Input.GetAxis("Horizontal") <= 0.0f && rotationZ>0.0f && rotationZ<90)
						{
							rightLeftSoft = (rotationZ * 2.2f/100 ) * -1f;
							if(LoadMenuCalled ==false)
							{
							StartCoroutine(LoadMenu(3f));
							LoadMenuCalled = true;
							}
						}
						if(Input.GetAxis("Horizontal") >=0.0f && rotationZ>270 )
						{
							rightLeftSoft = 7.92f - rotationZ * 2.2f / 100;
							if(LoadMenuCalled ==false)
							{
							StartCoroutine(LoadMenu(3f));
							LoadMenuCalled = true;
							}
						
						}
						if(rightLeftSoft > 1.0f)
						{
							rightLeftSoft = 1.0f;
						}
						
						if(rightLeftSoft <-1.0f)
						{
							rightLeftSoft = -1.0f;
						}
						
						if(rightLeftSoft >-0.01 && rightLeftSoft <0.01)
						{
							rightLeftSoft = 0;
						}
						rightLeftFoftAbs = Mathf.Abs(rightLeftSoft);
						if(rotationX < 90.0f)
						{
							diveSalto = rotationX/100;
						}
						if(rotationX >90.0f)
						{
							diveSalto = -0.2F;
						}
						if(rotationX <90.0f)
						{
							diveBlocker = rotationX/200;
						}
						else
						{
							diveBlocker = 0.0f;
						}
				
						if((rotationZ < 180.0f && Input.GetAxis("Horizontal")>0.0f))
						{

							transform.Rotate(0,0,rightLeftSoft * TimeDeltaTimeReplacementFactor * 80);	
						}
						if((rotationZ > 180.0f && Input.GetAxis("Horizontal")<0.0f))
						{
						
							transform.Rotate(0,0,rightLeftSoft * TimeDeltaTimeReplacementFactor * 80);	
						}
						
						
						if(!Input.GetButton("Horizontal"))
						{
							if(rotationZ <135.0f)
							{
								transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * -100);	
							}
							
							if(rotationZ > 225.0f)
							{
								transform.Rotate(0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor * 100);	
							}
						}	
			
				
				if(GroundTrigger.triggered ==1 && speed < Constants.AIRCRAFT_MAX_SPEED /2 )
				{
					if(transform.eulerAngles.x < 50.0f)
					{
						if(transform.eulerAngles.x > 0.0f && isLandingGearDown)
						{
							transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, transform.eulerAngles.z);
						}
					}
				}
			}
			transform.Translate(0,0,speed / 10 * TimeDeltaTimeReplacementFactor);			
			
			if(GroundTrigger.triggered == 1 && Input.GetButton("Fire1") && speed<Constants.AIRCRAFT_MAX_SPEED )
			{
				speed +=TimeDeltaTimeReplacementFactor* groundAccelecationFactor;
			}
			if(GroundTrigger.triggered == 1 && Input.GetButton("Fire2") && speed >0.0f)
			{
				speed -=TimeDeltaTimeReplacementFactor* groundAccelecationFactor;
			}
		
			if(GroundTrigger.triggered == 0 && Input.GetButton("Fire1") && speed<Constants.AIRCRAFT_MAX_SPEED )
			{
				speed+=TimeDeltaTimeReplacementFactor* accelecartionFactor;
			}
			if(GroundTrigger.triggered == 0 && Input.GetButton("Fire2") )
			{
				speed-=TimeDeltaTimeReplacementFactor* decelecartionFactor;
			}
			if(speed<= 0.0f)
			{
				speed=0.0f;
			}
			
			
			if(TutorialState ==5 && LoadMenuCalled ==false)
			{
				StartCoroutine(LoadMenu(3f));
				LoadMenuCalled = true;
			}
			
			if(TutorialState == 6 && LoadMenuCalled == false)
			{
				GameObject tutorialRing = findEvenInactive("TutorialRing");
				tutorialRing.SetActive(true);
				tutorialRing.transform.position = GameObject.FindGameObjectWithTag("dragon").transform.position;
				tutorialRing.transform.position = new Vector3(tutorialRing.transform.position.x,tutorialRing.transform.position.y,tutorialRing.transform.position.z + 300);
				LoadMenuCalled = true;
				TutorialState =0;
			}
			if(speed > aircraftMinimumSpeedToStall){
				upLift = 0;
			}else{
				upLift = -50;
			}
				
			if(GroundTrigger.triggered == 1 && upLift < 0){
				upLift = 0;
			}
			
			if(Input.GetKey("1"))
			{
				transform.position = new Vector3(transform.position.x  ,200.0f,  transform.position.z);
				speed=700;
			}
		}
	}
	
	/// <summary>
	/// Finishes after 2 seconds with no side effects. Starting it does not pause the caller; only
	/// code that yields on it would wait.
	/// </summary>
	private IEnumerator doWait()
	{
		yield return new WaitForSeconds(2);
	}
	void playBeepSound() 
	{
		if(isplayingBeep == false)
		{
			// Needs an object tagged SoundManager that carries a SoundManager component.
			GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().playStallBeep();
			isplayingBeep = true;
		}
				   
	}
	
	/// <summary>
	/// The scene object of that name, found also while inactive, which GameObject.Find skips. The
	/// tutorial ring waits inactive until step 6.
	/// </summary>
	static GameObject findEvenInactive(string name)
	{
		GameObject found = null;
		// FindObjectsOfTypeAll also returns loaded assets such as prefabs. The last object with a
		// matching name is returned, and null if none, which would make the caller's SetActive
		// throw.
		foreach(GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
			if(go.name == name) found = go;
		return found;
	}
	
	
	 void OnGUI()
	{

		
	}
	
	/// <summary>
	/// Plays this object's own AudioSource only when sound is enabled in UserPrefs.
	/// </summary>
	public void startAircraftEngineSound()
	{
		if(UserPrefs.isSound)
		{
			audio.Play();
		}
	}
	
	public void setAircraftInitialPosition(Vector3 position)
	{
		transform.position = position;
	}
	
	/// <summary>
	/// Applies the start flag and initial speed from Constants, replacing the values Start set.
	/// </summary>
	public void setAircraftInitialValues()
	{
		isPlaneStarted = Constants.AIRCRAFT_STARTED;
		speed = Constants.AIRCRAFT_INITIAL_SPEED;
	}
	
	/// <summary>
	/// Each call moves the afterburner's X scale by one unit: it grows while isCtrl holds (up to
	/// about 101), shrinks while isShift holds (down to about -1), and otherwise drifts toward 70.
	/// For example a scale of 75 with no keys becomes 74. The implicit bool test skips a missing
	/// object.
	/// </summary>
	void adjustAfterBurner()
	{
		if(afterBurner)
		{
			if(isCtrl && afterBurner.transform.localScale.x <= 100f)
			{
				afterBurner.transform.localScale = new Vector3(afterBurner.transform.localScale.x + 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z);
			}
			if(isShift && afterBurner.transform.localScale.x >= 0f)
			{
				afterBurner.transform.localScale = new Vector3(afterBurner.transform.localScale.x - 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z);
			}
			if(!isShift && !isCtrl)
			{
				if(afterBurner.transform.localScale.x > 70f && afterBurner.transform.localScale.x - 1f <= 100f)
				{
					afterBurner.transform.localScale = new Vector3(afterBurner.transform.localScale.x - 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z);
				}
				else if(afterBurner.transform.localScale.x < 70f && afterBurner.transform.localScale.x + 1f >= 0f)
				{
					afterBurner.transform.localScale = new Vector3(afterBurner.transform.localScale.x + 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the brake flag and tweens brake parts over 8 seconds. For the chaosDragon identifier
	/// every AircraftBrake-tagged part goes to local X -50; otherwise a single tagged part goes to
	/// (50, 0, 0).
	/// </summary>
	public void enableBrakes()
	{
		isBreak = true;
		if(Constants.CURRENT_AIRCRAFT_IDENTIFIER == "chaosDragon")
		{
			foreach(GameObject brake in GameObject.FindGameObjectsWithTag("AircraftBrake"))
			{
				if(brake)
				{
					iTween.RotateTo(brake, iTween.Hash("x", -50, "time", 8, "islocal", true));
				}
			}
		}
		else
		{
			GameObject brake = GameObject.FindGameObjectWithTag("AircraftBrake");
			if(brake)
			{
				iTween.RotateTo(brake, iTween.Hash("x", 50, "y", 0, "z", 0, "time", 8, "islocal", true));
			}
		}
	}
	
	/// <summary>
	/// Clears the brake flag and tweens the same parts back to zero rotation over 8 seconds.
	/// </summary>
	public void disableBrakes()
	{
		isBreak = false;
		if(Constants.CURRENT_AIRCRAFT_IDENTIFIER == "chaosDragon")
		{
			foreach(GameObject brake in GameObject.FindGameObjectsWithTag("AircraftBrake"))
			{
				if(brake)
				{
					iTween.RotateTo(brake, iTween.Hash("x", 0, "time", 8, "islocal", true));
				}
			}
		}
		else
		{
			GameObject brake = GameObject.FindGameObjectWithTag("AircraftBrake");
			if(brake)
			{
				iTween.RotateTo(brake, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 8, "islocal", true));
			}
		}
	}
	
	/// <summary>
	/// Target of the delayed Invoke in FixedUpdate, which finds it by name.
	/// </summary>
	void aircraftTakeOff()
	{
	}
	
	/// <summary>
	/// Spawns the blast prefab from Resources at the current position, then deactivates this
	/// object, which halts its Update and FixedUpdate. gameOver 4 matches no branch, so the restart
	/// keys no longer apply.
	/// </summary>
	public void playCrashAnimationAndEndTheGame()
	{
		Instantiate(Resources.Load("BlastAnimationPrefab"), transform.position, Quaternion.identity);
		gameOver = 4;
		gameObject.SetActive(false);
		speed = 0;
	}
	
	/// <summary>
	/// Successful finish: sounds stop, isLevelFinished makes later collisions ignored, and
	/// isLevelFailOrComplete true sends Update toward LEVELCOMPLETE. The body becomes kinematic and
	/// stops, the parked-vehicle count goes up by one, and 30 coins are awarded.
	/// </summary>
	public void LevelCompleted()
	{
		SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Stop();
		SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Stop();
		isLevelFinished = true;
		isLevelFailOrComplete = true;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.APPLAUSESOUND, GameManager.GameState.CAMERAROTATION);
		RemovePhysics();
		speed = 0;
		UserPrefs.vehiclesParked++;
		SingeltonBase<GameManager>.Instance.AddCoins(30);
	}
	
	/// <summary>
	/// A kinematic body ignores forces and gravity, so the crash push and gravity no longer move
	/// it.
	/// </summary>
	public void RemovePhysics()
	{
		if(!rigidbody.isKinematic)
		{
			rigidbody.isKinematic = true;
		}
	}
	
	void AddPhysics()
	{
		if(rigidbody.isKinematic)
		{
			rigidbody.isKinematic = false;
		}
	}
	
	/// <summary>
	/// Starts the dragon's landing animation through its DragonControl component.
	/// </summary>
	void land()
	{
		GameObject dragon = GameObject.FindGameObjectWithTag("dragon");
		DragonControl dCont = (DragonControl)dragon.GetComponent("DragonControl");
		dCont.startLanding();
	}
	
	/// <summary>
	/// The sound sources belong to the shared BackgroundSoundManager rather than this object, so
	/// they are stopped and the music volume is restored here.
	/// </summary>
	void OnDestroy()
	{
		SingeltonBase<BackgroundSoundManager>.Instance.backgrpundmusicSource.volume = 1f;
		SingeltonBase<BackgroundSoundManager>.Instance.swoopSoundSource.Stop();
		SingeltonBase<BackgroundSoundManager>.Instance.flappingWingsSource.Stop();
	}
	
	/// <summary>
	/// Recalibrates the neutral tilt from the current reading using the same flat test as Start.
	/// Unlike Start, it also clears onTableRegion when the reading falls outside [0, 0.1].
	/// </summary>
	public static void ResetAxes()
	{
		upSideMovementConstantZ = Input.acceleration.z;
		upSideMovementConstantY = Input.acceleration.y;
		Debug.Log("OnResetAxis upSideMovementConstantZ= " + upSideMovementConstantZ + "   upSideMovementConstantY= " + upSideMovementConstantY);
		if(upSideMovementConstantY >= 0f && upSideMovementConstantY <= 0.1f || upSideMovementConstantY == 0f)
		{
			onTableRegion = true;
		}
		else
		{
			onTableRegion = false;
		}
		Debug.Log("OnResetAxis resetaxistable= " + onTableRegion);
	}
	
	/// <summary>
	/// Chooses the CAMERAROTATION outcome: true leads to level complete, false to the crashed
	/// state.
	/// </summary>
	private bool isLevelFailOrComplete = false;
	
	public static int gameOver;
	
	public float crashForce;
	
	public float pseudoGravitation = -0.3f;
	
	/// <summary>
	/// Refreshed from the transform on every active step, before that step's rotations.
	/// </summary>
	public static float rotationX = 0, rotationY = 0, rotationZ = 0,positionX =0,positionY= 0,positionZ = 0;
	
	public static bool isLevelFinished = false;
	
	/// <summary>
	/// Forward speed shared with other scripts. The body moves speed / 10 × 0.02 units per physics
	/// step.
	/// </summary>
	public static float speed;
	
	private float tempX = 20;
	private float tempY = 40;
	private bool shouldNotifyTakeOff = true;
	/// <summary>
	/// Steering state that persists between steps. rightLeftSoft is the bank-derived turn factor in
	/// [-1, 1], rightLeftFoftAbs is its magnitude, and diveSalto and diveBlocker come from the nose
	/// pitch.
	/// </summary>
	public float upLift, rightLeftSoft,  rightLeftFoftAbs, diveSalto, diveBlocker;
	/// <summary>
	/// Throttle flags read by the mobile speed code; the keyboard routines use Fire1 and Fire2
	/// instead.
	/// </summary>
	public static bool isCtrl, isShift;
	
	/// <summary>
	/// Enables the ground flattening of small nose-down pitch while taxiing.
	/// </summary>
	public bool isLandingGearDown = false;
	
	/// <summary>
	/// Mobile pitch input: positive dives (swoop), zero or negative climbs or glides.
	/// </summary>
	public float vertical;
	
	/// <summary>
	/// horizantelButton is recomputed on every mobile step from the dead zone; verticalButton is
	/// only ever set to true by the pitch case table.
	/// </summary>
	public bool verticalButton=false,horizantelButton=false;
	
	public float sideWayMovement;
	
	/// <summary>
	/// Y and Z are the neutral accelerometer readings taken by Start or ResetAxes; the other two
	/// hold the current raw readings.
	/// </summary>
	public static float upSideMovement,upSideMovementY,upSideMovementConstantY,upSideMovementConstantZ;
	
	public GUIText textToShow;
	
	public static bool isPlaneStarted=false;
	
	/// <summary>
	/// Current tilt minus the neutral pose, the inputs to the pitch case table.
	/// </summary>
	public static float tempMoveY = 0.0f, tempZ =0.0f;
	
	public bool isBreak =false;
	
	GameObject emptyBody;	
	
	GameObject afterBurner;		
	
	public AudioClip crashSound;
	
	
	/// <summary>
	/// Tuning values copied from Constants in Start; they stay zero until Start runs.
	/// </summary>
	private float aircraftMinimumSpeedToStall = 0;
	
	private float accelecartionFactor = 0;
	
	private float decelecartionFactor = 0;
	
	private float groundAccelecationFactor = 0;
	
	private float breakFactor = 0;
	
	/// <summary>
	/// Fixed per-step scale used instead of the frame time for every rate in the steering routines.
	/// </summary>
	private float TimeDeltaTimeReplacementFactor = 0.02f;
	
	private RadarScript radarScript;

	public static RingsControl ringsControl;
	
	/// <summary>
	/// Current tutorial step: 1 and 5 open the menu, 2 enables dive, 3 climb, 4 turning, 6 places
	/// the ring and returns to 0.
	/// </summary>
	public static int TutorialState=0;
	
	/// <summary>
	/// Guard so each tutorial step starts LoadMenu or places the ring at most once.
	/// </summary>
	public static bool LoadMenuCalled = false;
	
	/// <summary>
	/// Latch ensuring the level-complete state is set once, whether by a click or by ShowLevelComp.
	/// </summary>
	public bool isLevelCompleteShown=false;
}
