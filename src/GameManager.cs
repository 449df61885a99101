using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState { GAMEPLAY, DRAGONTUTORIAL, DRAGONTUTORIALMENU, CAMERAROTATION, CRASHED, LEVELCOMPLETE }
	
	public enum SoundState { APPLAUSESOUND, VEHICLECRASHSOUND, LEVELSUCCESSSOUND }
	
	/// <summary>
	/// One clip for each SoundState, in its order.
	/// </summary>
	public AudioClip[] sounds;
	
	public int coins = 0;
	
	GameState currentState = GameState.GAMEPLAY;
	
	public GameState GetCurrentGameState()
	{
		return currentState;
	}
	
	/// <summary>
	/// Entering DRAGONTUTORIALMENU opens the tutorial menu, which is found by its TutorialMenu tag.
	/// </summary>
	public void ChangeState(GameState state)
	{
		currentState = state;
		if(state == GameState.DRAGONTUTORIALMENU)
		{
			Instantiate(Resources.Load("Menus_New/TutorialMenu"));
		}
	}
	
	public void ChangeState(SoundState sound, GameState state)
	{
		if(UserPrefs.isSound)
		{
			audio.clip = sounds[(int)sound];
			audio.Play();
		}
		ChangeState(state);
	}
	
	public void AddCoins(int amount)
	{
		coins += amount;
	}
}
