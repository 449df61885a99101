/*
 * Holds the aircraft's speed limits, turning sensitivities and acceleration factors as changeable
 * statics, and finds the dragon's MoveAirPlane by its tag.
 */
using UnityEngine;

/// <summary>
/// The aircraft's figures, read by MoveAirPlane.Start and the flight code.
/// </summary>
public class Constants
{
	public static float AIRCRAFT_MINIMUM_SPEED_TO_STALL = 300f;
	public static float AIRCRAFT_MAX_SPEED = 1600f;
	public static float AIRCRAFT_INITIAL_SPEED = 800f;
	
	public static float AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = 1f;
	public static float AIRCRAFT_DEFAULT_HORIZONTAL_ROTATION_SENSITIVITY = 20f;
	public static float AIRCRAFT_DEFAULT_VERTICAL_ROTATION_SENSITIVITY = 40f;
	
	public static float ACCELERATION_FACTOR = 100f;
	public static float DECELERATION_FACTOR = 100f;
	public static float GROUND_ACCELERATION_FACTOR = 50f;
	public static float BREAK_FACTOR = 10f;
	
	public static string CURRENT_AIRCRAFT_IDENTIFIER = "chaosDragon";
	
	public static bool AIRCRAFT_STARTED = false;
	
	public static MoveAirPlane getMoveAirPlaneBehaviour()
	{
		// Needs an active object tagged dragon, such as the one FlightScene builds; when none
		// exists, the tag lookup gives null.
		return GameObject.FindGameObjectWithTag("dragon").GetComponent<MoveAirPlane>();
	}
}
