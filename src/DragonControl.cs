/*
 * Plays the dragon's fly, swoop, fall or land clip on its Animation component, with one public
 * method per clip.
 */
using UnityEngine;

public class DragonControl : MonoBehaviour
{
	public void startFlying()
	{
		GetComponent<Animation>().Play("fly");
	}
	
	public void startSwooping()
	{
		GetComponent<Animation>().Play("swoop");
	}
	
	public void startFalling()
	{
		GetComponent<Animation>().Play("fall");
	}
	
	public void startLanding()
	{
		GetComponent<Animation>().Play("land");
	}
}
