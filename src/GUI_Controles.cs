/*
 * Shows two image buttons on the controls screen, each placed by fractions of the screen size. The
 * first loads the Test scene and the second returns to Menu; neither plays a click sound.
 */
using UnityEngine;

public class GUI_Controles : MonoBehaviour
{
        //VARIABLES
        public GUIStyle buton2;
        public GUIStyle buton3;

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

        //METODOS
        void OnGUI()
        {
                // The rectangle is recomputed on every OnGUI call, so buttons follow screen
                // resizes; with posicion_Y2 0.8 on a 600-pixel screen the top edge is at y 480.
                if (GUI.Button(new Rect(posicion_X2 * Screen.width, posicion_Y2 * Screen.height, escala_X2 * Screen.width, escala_Y2 * Screen.height), string.Empty, buton2))
                {
                        Application.LoadLevel("Test");
                }

                if (GUI.Button(new Rect(posicion_X3 * Screen.width, posicion_Y3 * Screen.height, escala_X3 * Screen.width, escala_Y3 * Screen.height), string.Empty, buton3))
                {
                        Application.LoadLevel("Menu");
                }
        }
}
