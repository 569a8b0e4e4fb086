/*
 * Draws a full-screen background and a back button. Pressing it sets the static botonBack flag,
 * which GUI_Menu checks to crossfade the menu music, plays a click and loads Menu.
 */
using UnityEngine;

public class Gameover : MonoBehaviour
{
        /// <summary>
        /// Static, so it keeps its value across the scene load; GUI_Menu clears it after use.
        /// </summary>
        public static bool botonBack;
        public GUIStyle buton;
        public GUIStyle fondo;

        [Range(-1.0f, 1.0f)]
        public float posicion_X3;
        [Range(-1.0f, 1.0f)]
        public float posicion_Y3;
        [Range(-1.0f, 1.0f)]
        public float escala_X3;
        [Range(-1.0f, 1.0f)]
        public float escala_Y3;

        public AudioClip boton;

        void OnGUI()
        {
                //fondo
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fondo);


                if (GUI.Button(new Rect(posicion_X3 * Screen.width, posicion_Y3 * Screen.height, escala_X3 * Screen.width, escala_Y3 * Screen.height), string.Empty, buton))
                {
                        botonBack = true;
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        Application.LoadLevel("Menu");
                }
        }


}
