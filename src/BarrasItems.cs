using UnityEngine;

public class BarrasItems : MonoBehaviour
{
        //VARIABLES
        public GUIStyle barraBocata;
        public GUIStyle barraTurbo;
        public Texture2D imagenFondo;
        public Texture2D imagenFrente;
        public Texture2D imagenFondo2;
        public Texture2D imagenFrente2;

        /// <summary>
        /// Static so item and enemy scripts change the bars directly; statics keep their values
        /// across Application.LoadLevel.
        /// </summary>
        public static float bocata = 200.0f; //valor máximo de energia
        public static float turbo = 200.0f;

        public GameObject player;
        private float velBoost = 10.0f;

        public AudioClip turboSound;

        //METODOS
        void Update()
        {
                //cuando SE LLENE la barra energia se reinicia el juego
                if (ItemBocataController.toqueFet)
                {
                        // ItemBocataController sets toqueFet after 20 food pickups; the count and
                        // the food bar start again as a new game finds them.
                        ItemBocataController.toqueFet = false;
                        ItemBocataController.numToques = 0;
                        bocata = 200.0f;
                        Application.LoadLevel("Menu");
                }

                //que no baje de la barra del valor minimo
                if (turbo <= 0.0f)
                {
                        // Clamps the turbo bar at zero after pickups subtract from it.
                        turbo = 0.0f;
                }

                //boost de velocidad
                if (turbo < 200.0f && Input.GetMouseButtonDown(1))
                {
                        audio.clip = turboSound;
                        audio.Play();

                        // Only usable below 200; each use adds 25 and takes one off the turbo
                        // pickup count.
                        turbo += 25.0f;
                        ItemTurboController.numToques -= 1;

                        //avanza la velocidad a la que estamos, velBoost variable velocidad del boost.
                        player.rigidbody.AddForce(new Vector3(0.0f, 0.0f, velBoost), ForceMode.Impulse);
                }
        }

        void OnGUI()
        {
                //BARRA E patata
                GUI.BeginGroup(new Rect(0, 0, 200, 64));
                //fondo
                GUI.Box(new Rect(0, 0, 200, 64), imagenFondo, barraBocata);
                //frente
                GUI.Box(new Rect(bocata, 1, 200, 64), imagenFrente, barraBocata);
                GUI.EndGroup();

                //BARRA E turbo
                GUI.BeginGroup(new Rect(Screen.width - 200, 0, 200, 64));
                //fondo
                GUI.Box(new Rect(0, 0, 200, 64), imagenFondo2, barraTurbo);
                //frente
                if (!ItemTurboController.toqueFet) //no se ha hecho toque 
                {
                        // turbo is the x offset of the front texture inside the 200-wide group: 0
                        // covers the whole bar, 200 pushes it fully out.
                        GUI.Box(new Rect(turbo, 0, 200, 64), imagenFrente2, barraTurbo);
                }
                else//se ha hecho toque
                {
                        // Once the count went past 8, it is held at 8 and the background replaces
                        // the front texture.
                        ItemTurboController.numToques = 8;
                        GUI.Box(new Rect(0, 0, 200, 64), imagenFondo2, barraTurbo);
                }
                GUI.EndGroup();
        }
}
