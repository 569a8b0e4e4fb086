using UnityEngine;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Static, so every PlayerController shares one speed; Walk moves this many units along local z
	/// each frame.
	/// </summary>
	public static float speed=.3f;//Velocidad del player	
	private float timeCollMur;//guardara el tiempo por el cual el personaje no puede andar
	private bool AniCorrer;//Para que siga corriendo tras saltar.
	
	private Animator anim;//necesario para crear las animaciones
	private bool isGrounded;//Mira si el player esta tocando el sueño
	private bool blocTag = true; //Ultilizado para evitar que se mire mas de una vez y poder detenerlo si se topa 2 veces

	void Start () {
		isGrounded = false;
		AniCorrer = false;
		anim = GetComponent<Animator>();
	}
	
	void Update () {
		float centerX = Screen.width / 2;
		float centerY = Screen.height/ 2;
		float x, y, angle;
		x = Input.mousePosition.x - centerX;
		// Flips mouse y so it grows downward before it is measured from the screen centre.
		y = (Screen.height - Input.mousePosition.y) - centerY;
		angle = Mathf.Atan2(y,x);
		angle *= Mathf.Rad2Deg;
		Vector3 rotation = transform.localRotation.eulerAngles;
		// Shifts the -180..180 result to 0..360. Only shiftedAngle between 90 and 200 turns the
		// runner. For example, the mouse straight right gives angle 0, shiftedAngle 180, yaw 30.
		float shiftedAngle = angle+180; 

//Miramos en que angulo esta el player para poder rotar de una forma precisa

		if (shiftedAngle < 200 && shiftedAngle > 90)
		{
			rotation.y=(angle+30);
			transform.localRotation=Quaternion.Euler(rotation);
		}

		Move();
	}

	void Move () {
		
		Walk ();
		Jump ();
		
	}

	void Jump () { // metodo para saltar
		
		if (Input.GetMouseButtonDown (0) && isGrounded) {
			
			rigidbody.AddForce (Vector3.up *9, ForceMode.Impulse);
			anim.SetBool ("animCorrer", false);
			anim.SetBool ("animSaltar", true);
		}
	}

	void OnTriggerEnter (Collider other) { 
			if (blocTag) {
				if (other.tag == "CollMuro") {
						// The runner stays stopped until two seconds after the hit, when Walk
						// restores the speed.
						timeCollMur = Time.time + 2; // Tiempo de retraso al chocarse 
						speed = 0; // Para bajar la velocidad a 0 cuando la colision del muro
						// Blocks further wall or Boss reactions until Walk resets speed.
						blocTag=false;
						anim.SetBool ("animCorrer", false);
						anim.SetBool ("animSaltar", false);
						anim.SetBool ("animRalentizar", true);
				}
				if (other.tag == "Boss") {
					
					anim.SetBool ("animGolpeEspalda", true);
					anim.SetBool ("animRalentizar", false);
					anim.SetBool ("animCorrer", false);
					anim.SetBool ("animSaltar", false);
				}
			}
	}

	void OnTriggerStay (Collider other) {

		if (other.tag != ("Player")) {
			// Any overlapping trigger not tagged Player counts as ground, which allows the jump.
			isGrounded = true;
		}
	}

	void OnTriggerExit (Collider other) {

		if (other.tag != ("Player")) {
			isGrounded = false;
		}
	}

//Es la velocidad del personaje y luego las diferentes animaciones en la que debe imitar

	void Walk () {
			
			// Speed comes back only once the stop delay has passed. Its value must match the
			// starting speed.
			if (speed == 0 && timeCollMur <= Time.time) {
				
				speed = .3f;

				blocTag = true;
			}
				transform.Translate (0, 0, speed);
				
				// Back to the run animation only while moving, so a wall's slowdown shows through the stop.
				if (speed > 0) {
					anim.SetBool ("animSaltar", false);
					anim.SetBool ("animCorrer", true);
					anim.SetBool ("animGolpeEspalda", false);
					anim.SetBool ("animRalentizar", false);
				}
	}
			
}
