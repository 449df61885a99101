/*
 * Shows the tutorial sprite for the current MoveAirPlane.TutorialState on the object named
 * "InstructionSprite". When the object named "btnOk" is clicked, it closes the tutorial menu and
 * moves on to the next tutorial step.
 */
using UnityEngine;

public class DragonTutorial : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Only the object with this exact name changes its sprite, and states outside 1 to 5 keep
		// whatever sprite it already has.
		if( gameObject.name == "InstructionSprite" )
		{
			if( MoveAirPlane.TutorialState == 1 )
			{
			    GetComponent<UISprite>().spriteName = "tutorial_down";
			}
			else if( MoveAirPlane.TutorialState == 2 )
			{
			    GetComponent<UISprite>().spriteName = "tutorial_up";
			}
			else if( MoveAirPlane.TutorialState == 3 )
			{
			    GetComponent<UISprite>().spriteName = "tutorial_leftright";
			}
			else if( MoveAirPlane.TutorialState == 4 )
			{
			    GetComponent<UISprite>().spriteName = "tutorial_calibrate";
			}
			else if( MoveAirPlane.TutorialState == 5 )
			{
			    GetComponent<UISprite>().spriteName = "tutorial_ring";
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

    void OnClick() 
	{
		if( name.Equals("btnOk") ) 
		{
		  Destroy( GameObject.FindGameObjectWithTag("TutorialMenu") );
		  Resources.UnloadUnusedAssets();
		  SingeltonBase<GameManager>.Instance.ChangeState( GameManager.GameState.DRAGONTUTORIAL );
	      MoveAirPlane.TutorialState++;
		  MoveAirPlane.LoadMenuCalled = false;
		}
	}
}
