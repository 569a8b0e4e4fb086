/*
 * Runs the main menu. On start it begins the menu music and, when arriving from the Gameover back
 * button, crossfades it in. OnGUI draws four image buttons placed by screen fractions, leading to
 * About, Controles, Test and quitting, and each plays a click clip on this object's AudioSource
 * first.
 */
using UnityEngine;

public class GUI_Menu : MonoBehaviour
{
        //VARIABLES
        public GUIStyle buton;
        public GUIStyle buton2;
        public GUIStyle buton3;
        public GUIStyle buton4;

        /// <summary>
        /// Each group of four fields sets one button: left, top, width and height as fractions of
        /// Screen.width or Screen.height.
        /// </summary>
        [Range(-1.0f, 1.0f)]
        public float posicion_X;
        [Range(-1.0f, 1.0f)]
        public float posicion_Y;
        [Range(-1.0f, 1.0f)]
        public float escala_X;
        [Range(-1.0f, 1.0f)]
        public float escala_Y;

        [Range(-1.0f, 1.0f)]
        public float posicion_X2;
        [Range(-1.0f, 1.0f)]
        public float posicion_Y2;
        [Range(-1.0f, 1.0f)]
        public float escala_X2;
        [Range(-1.0f, 1.0f)]
        public float escala_Y2;

        [Range(-1.0f, 1.0f)]
        public float posicion_X3;
        [Range(-1.0f, 1.0f)]
        public float posicion_Y3;
        [Range(-1.0f, 1.0f)]
        public float escala_X3;
        [Range(-1.0f, 1.0f)]
        public float escala_Y3;

        [Range(-1.0f, 1.0f)]
        public float posicion_X4;
        [Range(-1.0f, 1.0f)]
        public float posicion_Y4;
        [Range(-1.0f, 1.0f)]
        public float escala_X4;
        [Range(-1.0f, 1.0f)]
        public float escala_Y4;

        public AudioClip boton;

        //METODOS
        void Start()
        {
                // Runs on every load, before the flag check, so the music starts even when no
                // crossfade follows.
                SoundController.PlayBgm(SoundController.bgmMenu, true);

                //Llamar a la sonido fade-in
                if (Gameover.botonBack)
                {
                        // Only after Gameover's back button; the flag is cleared so later Menu loads
                        // don't crossfade again.
                        Gameover.botonBack = false;
                        SoundController.PlayBgmCrossFade(SoundController.bgmMenu, 1.0f, true);
                }
        }

        void OnGUI()
        {
                // Buttons are tested in order; the clicked one sets its clip, plays it and
                // requests the scene in the same call.
                if (GUI.Button(new Rect(posicion_X * Screen.width, posicion_Y * Screen.height, escala_X * Screen.width, escala_Y * Screen.height), string.Empty, buton))
                {
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        Application.LoadLevel("About");
                }

                if (GUI.Button(new Rect(posicion_X2 * Screen.width, posicion_Y2 * Screen.height, escala_X2 * Screen.width, escala_Y2 * Screen.height), string.Empty, buton2))
                {
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        Application.LoadLevel("Controles");
                }

                if (GUI.Button(new Rect(posicion_X3 * Screen.width, posicion_Y3 * Screen.height, escala_X3 * Screen.width, escala_Y3 * Screen.height), string.Empty, buton3))
                {
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        Application.LoadLevel("Test");
                }

                if (GUI.Button(new Rect(posicion_X4 * Screen.width, posicion_Y4 * Screen.height, escala_X4 * Screen.width, escala_Y4 * Screen.height), string.Empty, buton4))
                {
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        // Application.Quit has no effect in the editor, so there the menu simply
                        // stays on screen.
                        Application.Quit();
                }
        }
}
