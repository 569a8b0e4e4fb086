using UnityEngine;

public class YouWin : MonoBehaviour {

	/// <summary>
	/// Any collider entering this trigger loads the YouWin scene.
	/// </summary>
	void OnTriggerEnter () { // Comprueba que el player entra en el collider y te espera en la escena YOUWIN.
		
		Application.LoadLevel("YouWin");
	}
}
