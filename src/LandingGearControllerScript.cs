/*
 * Raises or lowers the chaosDragon landing gear with iTween and keeps the isLandingGearDown flag
 * in step. That flag lives on the behaviour returned by Constants.getMoveAirPlaneBehaviour(). Both
 * public methods first look up the gear objects by tag and cache them in fields. They then tween
 * the front gear's local y and the two rear gears' local z rotation. Lowering sets the flag only
 * when a delayed callback fires, while raising cancels that callback and clears the flag at once.
 */
using UnityEngine;

public class LandingGearControllerScript : MonoBehaviour {

	GameObject landingGearFront  = null;
	GameObject landingGearBack = null ;
	GameObject landingGearBackRight = null;
	GameObject landingGearBackLeft = null;
	GameObject landingGearWingLeft = null;
	GameObject landingGearWingRight = null;
	GameObject landingGearHarrierBack = null;
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void turnOffLandingGear(bool animated) {
		float animationTime = 1;
		findLandingGears();
		
		if(animated) {
			animationTime = 15;
		}
		// Cancelling first stops a pending lowering callback from setting the flag back to true
		// after the gear has been raised.
		CancelInvoke("landingGearDownAnimationCompleted");
		Constants.getMoveAirPlaneBehaviour().isLandingGearDown = false;
		//check the type of aircraft
		if(Constants.CURRENT_AIRCRAFT_IDENTIFIER == "chaosDragon") {
			if(landingGearFront) {
				iTween.MoveTo(landingGearFront, iTween.Hash("y", 25f, "time", animationTime, "islocal", true));
			}
			if(landingGearBackLeft) {
				iTween.RotateTo(landingGearBackLeft, iTween.Hash("z", 85f, "time", animationTime, "islocal", true));
			}
			if(landingGearBackRight) {
				iTween.RotateTo(landingGearBackRight, iTween.Hash("z", -85f, "time", animationTime, "islocal", true));
			}
		}
	}
	
	public void turnOnLandingGear(bool animated) {
		
		float animationTime = 0;
		if(animated) {
			animationTime = 15;
		}
		findLandingGears();
		//check the type of aircraft
		if(Constants.CURRENT_AIRCRAFT_IDENTIFIER == "chaosDragon") {
			if(landingGearFront) {
				iTween.MoveTo(landingGearFront, iTween.Hash("y", -125f, "time", animationTime, "islocal", true));
			}
			if(landingGearBackLeft) {
				iTween.RotateTo(landingGearBackLeft, iTween.Hash("z", 0f, "time", animationTime, "islocal", true));
			}
			if(landingGearBackRight) {
				iTween.RotateTo(landingGearBackRight, iTween.Hash("z", 0f, "time", animationTime, "islocal", true));
			}
		}
		// With animation the flag turns true after 15 - 5 = 10 seconds, before the tween ends.
		// Without animation the delay is 0 - 5 = -5.
		Invoke("landingGearDownAnimationCompleted", (animationTime - 5));
		
	}
	
	void findLandingGears() {
		// Unity's bool conversion treats destroyed objects as missing, so a gear removed since the
		// last lookup is searched for again.
		if(!landingGearFront) {
			landingGearFront = GameObject.FindGameObjectWithTag("LandingGear_Front");
		}
		//check the type of aircraft
		if(Constants.CURRENT_AIRCRAFT_IDENTIFIER == "chaosDragon") {
			if(!landingGearBackLeft) {
				landingGearBackLeft = GameObject.FindGameObjectWithTag("LandingGear_Back_Left");
			}
			if(!landingGearBackRight) {
				landingGearBackRight = GameObject.FindGameObjectWithTag("LandingGear_Back_Right");
			}
		}
	}
	
	void landingGearDownAnimationCompleted() {
		Debug.Log( "landingGearDownAnimationCompleted");
		Constants.getMoveAirPlaneBehaviour().isLandingGearDown = true;
	}
	
}
