/*
 * Shows one image button placed by fractions of the screen size. Pressing it plays a click clip on
 * this object's AudioSource and then loads the Menu scene.
 */
using UnityEngine;

public class About : MonoBehaviour
{
        //VARIABLES
        public GUIStyle buton;

        [Range(-1.0f, 1.0f)]
        public float posicion_X;
        [Range(-1.0f, 1.0f)]
        public float posicion_Y;
        [Range(-1.0f, 1.0f)]
        public float escala_X;
        [Range(-1.0f, 1.0f)]
        public float escala_Y;

        public AudioClip boton;

        //METODOS
        void OnGUI()
        {
                // Each field scales a screen dimension, so posicion_X 0.5 on an 800-pixel-wide
                // screen puts the button's left edge at x 400.
                if (GUI.Button(new Rect(posicion_X * Screen.width, posicion_Y * Screen.height, escala_X * Screen.width, escala_Y * Screen.height), string.Empty, buton))
                {
                        //FUENTE AUDIO
                        audio.clip = boton;
                        audio.Play();
                        Application.LoadLevel("Menu");
                }
        }
}
