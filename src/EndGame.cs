using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no effect when attached.
/// </summary>
public class EndGame : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
