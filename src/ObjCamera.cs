/*
 * Places the camera each LateUpdate on a circle around target: at angle degrees and distance units
 * in the x-z plane, raised by height. Start replaces the inspector values with 22, -28 and 17.
 */
using UnityEngine;

public class ObjCamera : MonoBehaviour
{
    //Target para la camara
    public GameObject target;
    private Vector3 pos;
    private Vector3 look;
    public float distance;
    public float angle;
    public float height;

    public static bool camUno;
    public static bool camDos;
    public static bool camTres;
    private int numCam = 0;

    void Start()
    {
        distance = 22.0f;
        angle = -28.0f;
        height = 17.0f;
    }

    void LateUpdate()
    {
        Move();
    }

    private void Move()
    {
        // cos(-28°) is about 0.883 and sin about -0.469, so with distance 22 the camera sits about
        // 19.4 on x and -10.3 on z from the target.
        pos.x = target.transform.position.x + Mathf.Cos(angle * Mathf.Deg2Rad) * distance;
        pos.z = target.transform.position.z + Mathf.Sin(angle * Mathf.Deg2Rad) * distance;
        pos.y = target.transform.position.y + height;

        transform.position = pos;
    }
}
