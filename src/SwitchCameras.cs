/*
 * Uses the static currentCamera value to pick either the main or the fixed camera, and shows the
 * cockpit HUD only with the fixed one. When MoveAirPlane.gameOver is 2 it uses the main camera
 * regardless.
 */
using UnityEngine;

public class SwitchCameras : MonoBehaviour 
{
	public static int currentCamera = 0;
	
	public GameObject maincamera;
	public GameObject fixedcamera;
	public GameObject cockpitViewHUD;
	
	void Start() 
	{
		swtichCamera();
	}
	
	public void swtichCamera() 
	{
	    // The HUD keeps its current state in this branch.
	    if( MoveAirPlane.gameOver == 2 ) 
		{
			maincamera.camera.enabled = true;
			fixedcamera.camera.enabled = false;
			
		} 
		else if( MoveAirPlane.gameOver != 2 ) 
		{
			if( currentCamera == 0 ) 
			{
		        maincamera.camera.enabled = true;
		        fixedcamera.camera.enabled = false;
				cockpitViewHUD.SetActive(false);
			} 
			else if( currentCamera == 1 ) 
			{
		        maincamera.camera.enabled = false;
		        fixedcamera.camera.enabled = true;
				cockpitViewHUD.SetActive(true);
			}
	    }
		
	}
}
