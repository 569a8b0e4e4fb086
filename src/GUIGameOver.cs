/*
 * Draws a full-screen background box and one back button sized by screen fractions. Clicking the
 * button raises the crossfade flag, plays a click clip and loads Menu.
 */
using UnityEngine;

public class GUIGameOver : MonoBehaviour
{
        //VARIABLES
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

        //METODOS

        void OnGUI()
        {
                //fondo
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fondo);

                if (GUI.Button(new Rect(posicion_X3 * Screen.width, posicion_Y3 * Screen.height, escala_X3 * Screen.width, escala_Y3 * Screen.height), string.Empty, buton))
                {
                        // GUI_Menu reads Gameover.botonBack to crossfade its music.
                        Gameover.botonBack = true;
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        Application.LoadLevel("Menu");
                }
        }


}
