using UnityEngine;

public class ItemTurboController : MonoBehaviour
{
        //VARIABLES
        public static bool toqueFet;
        public static int numToques;

        //METODOS
        void Update()
        {
                //rotacion item
                transform.Rotate(new Vector3(0, 0, 2.0f), Space.Self);

                //cuando se hagan todos los toques se reinicia random
                if (numToques > 8)
                {
                        // Count is held at 8; toqueFet stays true until the count drops below 8, so
                        // the other items' updates in the same frame keep it.
                        numToques = 8;

                        toqueFet = true;
                }
                else if (numToques < 8)
                {
                        toqueFet = false;
                }
        }

        void OnTriggerEnter(Collider other)
        {
                //CHOQUE CON PERSONAJE QUITA TURBO
                if (other.tag == "Player")
                {
                        // Each pickup costs 25 turbo and counts one touch.
                        BarrasItems.turbo -= 25.0f;
                        numToques += 1;
                        Destroy(gameObject);
                }
        }
}
