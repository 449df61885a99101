using UnityEngine;

/// <summary>
/// triggered is 1 while the dragon's ground trigger touches something, else 0.
/// </summary>
public class GroundTrigger : MonoBehaviour
{
	public static int triggered = 0;
	
	void OnTriggerEnter(Collider other)
	{
		triggered = 1;
	}
	
	void OnTriggerExit(Collider other)
	{
		triggered = 0;
	}
}
