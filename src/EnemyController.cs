/*
 * Drives an enemy that plays its clip on start and drifts sideways at a random x speed. It
 * reverses on entering a trigger tagged suelo or cosas, and adds 25 to the shared
 * BarrasItems.bocata value on touching the player.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
        //VARIABLES
        public Vector3 position;
        Vector3 speed;
        public AudioClip enemyAudio;

        //METODOS
        void Start()
        {
                //FUENTE AUDIO
                audio.clip = enemyAudio;
                audio.Play();

                position = this.transform.position;
                // The int overload of Random.Range returns -20..19 units per second; z stays zero,
                // so movement is along local x only.
                speed.x = Random.Range(-20, 20);
        }

        void Update()
        {
                transform.Translate(speed * Time.deltaTime);
        }

        void OnTriggerEnter(Collider other)
        {
                //CHOQUE ENEMIGOS
                if (other.tag == "suelo")
                {
                        speed.x = -(speed.x);
                        speed.z = -(speed.z);
                }

                //CHOQUE ENEMIGOS
                if (other.tag == "cosas")
                {
                        speed.x = -(speed.x);
                        speed.z = -(speed.z);
                }

                //CHOQUE CON PERSONAJE
                if (other.tag == "Player")
                {
                        BarrasItems.bocata += 25.0f;
                }
        }

        void OnTriggerStay(Collider other)
        {
                if (other.tag == "Suelo")
                {
                        speed.x = speed.x;
                        speed.z = speed.z;
                }
        }
}
