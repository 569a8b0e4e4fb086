using UnityEngine;

public class presentacio : MonoBehaviour {
	
	private float timeleft;
	private bool timerStarted;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!timerStarted) {
			// The deadline is set on the first frame, so the intro shows for four seconds before
			// Menu loads.
			timeleft = Time.time + 4;
			timerStarted=true;
		}
		

		if(Time.time > timeleft)
		{
			Application.LoadLevel("Menu");
		}

	}
}
