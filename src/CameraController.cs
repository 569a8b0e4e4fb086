/*
 * Moves this object forward along its own z axis at one unit per second, after the other updates
 * of each frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
        void Start()
        {

        }

        void LateUpdate()
        {
                transform.Translate(Vector3.forward * 1.0f * Time.deltaTime);
        }
}
