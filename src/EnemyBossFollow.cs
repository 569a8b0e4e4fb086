using UnityEngine;

public class EnemyBossFollow : MonoBehaviour
{
        //VARIABLES
        private GameObject target;
        public float moveSpeed;
        public Transform head;
        private Vector3 startPos;
        public AudioClip bossAudio;

        //METODOS
        // Use this for initialization
        void Start()
        {
                //FUENTE AUDIO
                audio.clip = bossAudio;
                audio.Play();

                startPos = transform.position;
                target = GameObject.Find("Player");
                if (!target)
                {
                        Debug.LogError("Objeto PLAYER no encontrado.");
                }
        }

        // Update is called once per frame
        void Update()
        {
                Pursuit();
        }

        void OnTriggerEnter(Collider other)
        {
                //TAG PLAYER vs BOSS
                if (other.transform.tag.Equals("Player"))
                {
                        // Posts the death notification before disabling the player and loading
                        // GameOver.
                        NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto");
                        GameObject player = GameObject.Find("Player");
                        // Found before SetActive(false), since GameObject.Find does not return
                        // inactive objects.
                        player.SetActive(false);
                        Application.LoadLevel("GameOver");
                }
        }

        //METODOS AXILIARIES
        void Pursuit()
        {
                // distanceToPlayer is to the player; distanceFromStart is how far the boss has
                // moved from its spawn point.
                float distanceToPlayer = Vector3.Distance(transform.position, target.transform.position);
                float distanceFromStart = Vector3.Distance(startPos, transform.position);

                // Chases only within 650 units of spawn: moveSpeed when within 20 of the player,
                // 2.5 times that when further behind.
                if (Mathf.Abs(distanceFromStart) <= 650.0f)
                {
                        if (Mathf.Abs(distanceToPlayer) <= 20.0f)//si el boss y el player estan a menos de 20f
                        {
                                transform.LookAt(target.transform.position); //mira a player
                                head.transform.LookAt(target.transform.position); //mira a player

                                //muevelo
                                transform.Translate(moveSpeed * Vector3.forward * Time.deltaTime);
                        }
                        else
                        {
                                transform.LookAt(target.transform.position); //mira a player

                                head.transform.LookAt(target.transform.position); //mira a player

                                //muevelo
                                transform.Translate(moveSpeed * 2.5f * Vector3.forward * Time.deltaTime);
                        }
                }
                else
                {
                        // Past 650 units it backs away at half speed.
                        transform.Translate((moveSpeed / 2) * Vector3.back * Time.deltaTime);

                        // Called every frame; the first scheduled destroy removes the boss about
                        // 10 seconds after leaving range.
                        Destroy(this.gameObject, 10.0f);
                }
        }
}
