using UnityEngine;

public class ItemBocataController : MonoBehaviour
{
        //VARIABLES
        public static bool toqueFet;
        public static int numToques;

        //METODOS
        void Start()
        {
        }

        void Update()
        {
                //rotacion item
                transform.Rotate(new Vector3(0, 0, 2.0f), Space.Self);

                // After 20 pickups toqueFet turns true; BarrasItems resets both when it restarts.
                if (numToques >= 20)
                {
                        toqueFet = true;
                }
        }

        void OnTriggerEnter(Collider other)
        {
                //CHOQUE CON PERSONAJE QUITA BOCATA
                if (other.tag == "Player")
                {
                        // Each pickup takes 10 off the food bar and removes the item.
                        BarrasItems.bocata -= 10.0f;
                        numToques++;
                        Destroy(gameObject);
                }
        }
}
