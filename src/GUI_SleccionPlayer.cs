/*
 * Shows three image buttons for a player selection screen, each placed by screen fractions. The
 * first calls LoadLevel with an empty name, the second loads Test, and the third plays a click
 * clip and returns to Menu.
 */
using UnityEngine;

public class GUI_SleccionPlayer : MonoBehaviour
{
        //VARIABLES
        public GUIStyle buton;
        public GUIStyle buton2;
        public GUIStyle buton3;

        /// <summary>
        /// Fields come in groups of four; the suffixes none, 2 and 3 match buton, buton2 and
        /// buton3.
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

        public AudioClip boton;

        //METODOS
        void OnGUI()
        {
                if (GUI.Button(new Rect(posicion_X * Screen.width, posicion_Y * Screen.height, escala_X * Screen.width, escala_Y * Screen.height), string.Empty, buton))
                {
                        Application.LoadLevel("");
                }

                if (GUI.Button(new Rect(posicion_X2 * Screen.width, posicion_Y2 * Screen.height, escala_X2 * Screen.width, escala_Y2 * Screen.height), string.Empty, buton2))
                {
                        // Only the Menu button plays the click clip; the other two load without
                        // sound.
                        Application.LoadLevel("Test");
                }

                if (GUI.Button(new Rect(posicion_X3 * Screen.width, posicion_Y3 * Screen.height, escala_X3 * Screen.width, escala_Y3 * Screen.height), string.Empty, buton3))
                {
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        Application.LoadLevel("Menu");
                }
        }
}
