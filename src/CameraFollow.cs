/*
 * Makes this camera trail the personaje target each frame. It eases x and z toward points behind
 * the target and picks a height band from the target's y. Holding P starts a short random jitter:
 * repeated Invoke calls run DoShake, and StopShake ends it by snapping back to camPos, the last
 * follow position.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
        //VARIABLES
        public Transform personaje; //objetivo a seguir

        /// <summary>
        /// separacion is subtracted from the target's z and separacion2 from its x to give the
        /// follow point.
        /// </summary>
        public float separacion;
        public float separacion2;
        private float shakeAmount = 0.0f;

        public float damping = 2.0f;
        private Vector3 camPos;

        //METODOS
        void Awake()
        {
        }

        void Update()
        {
                //camara sigue a personaje
                camPos.x = Mathf.Lerp(transform.position.x, personaje.transform.position.x - separacion2, damping * Time.deltaTime);
                // Lerp with damping*deltaTime moves a fraction of the remaining gap each frame;
                // with damping 2 at 60 fps that is about 3.3% per frame.
                camPos.z = Mathf.Lerp(transform.position.z, personaje.transform.position.z - separacion, damping * Time.deltaTime);

                //ALTURA
                camPos.y = 20.0f;

                // There are three bands: at y 15 or more the camera eases to 5 below the target,
                // between 0 and 15 it eases to a fixed height of 10, and below 0 it eases to 10
                // above the target.
                if (personaje.transform.position.y >= 15.0f)
                {
                        camPos.y = Mathf.Lerp(transform.position.y, personaje.transform.position.y - 5.0f, damping * Time.deltaTime);
                }
                else if (personaje.transform.position.y < 15.0f && personaje.transform.position.y >= 0.0f)
                {
                        camPos.y = Mathf.Lerp(transform.position.y, 10.0f, damping * Time.deltaTime);
                }
                else
                {
                        camPos.y = Mathf.Lerp(transform.position.y, personaje.transform.position.y + 10.0f, damping * Time.deltaTime);
                }

                // Each Lerp starts from the current position, so any jitter offset left by DoShake
                // is folded into the next follow step.
                transform.position = camPos;

                //camera shake
                if (Input.GetKey(KeyCode.P))
                {
                        Shake(0.3f, 0.3f);
                }
        }

        //METODOS AUXILIARIES
        public void Shake(float amt, float length)
        {
                shakeAmount = amt;
                // Holding P calls Shake every frame; each call replaces the running shake and its
                // stop, so one DoShake repeats every 0.01 s until length after the last call.
                CancelInvoke("DoShake");
                CancelInvoke("StopShake");
                InvokeRepeating("DoShake", 0, 0.01f);
                Invoke("StopShake", length);
        }

        void DoShake()
        {
                if (shakeAmount > 0)
                {
                        Vector3 shakePos = transform.position;

                        // Random.value lies in 0..1, so the offset spans
                        // -shakeAmount..+shakeAmount; with 0.3 it falls between -0.3 and 0.3.
                        float offsetX = Random.value * shakeAmount * 2 - shakeAmount;
                        float offsetY = Random.value * shakeAmount * 2 - shakeAmount;

                        shakePos.x += offsetX;
                        shakePos.y += offsetY;
                        transform.position = shakePos;
                }
        }

        void StopShake()
        {
                CancelInvoke("DoShake");
                // camPos holds the last position Update computed, so the camera returns to its
                // follow path without the shake offset.
                transform.position = camPos;
        }
}
