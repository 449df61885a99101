/*
 * Plays the clip on its AudioSource, which RequireComponent adds, as the stall beep.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
	public void playStallBeep()
	{
		audio.Play();
	}
}
