using UnityEngine;

public class GuiCrashMessage : MonoBehaviour {

		void Start () {

		}

		// Update is called once per frame
		void Update () {

		}

		void OnGUI ()
		{
				// Nothing is drawn yet, even when gameOver is 2.
				if (MoveAirPlane.gameOver == 2) {
				}
		}
}
