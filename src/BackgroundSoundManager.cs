/*
 * Gives the singleton object three separate audio sources, one each for background music, wing
 * flapping and swoop sounds, created in Awake.
 */
using UnityEngine;

public class BackgroundSoundManager : SingeltonBase<BackgroundSoundManager>
{
	public AudioSource backgrpundmusicSource;
	public AudioSource flappingWingsSource;
	public AudioSource swoopSoundSource;
	
	void Awake()
	{
		backgrpundmusicSource = gameObject.AddComponent<AudioSource>();
		flappingWingsSource = gameObject.AddComponent<AudioSource>();
		swoopSoundSource = gameObject.AddComponent<AudioSource>();
	}
}
