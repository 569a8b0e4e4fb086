/*
 * Runs the in-game HUD. On start it crossfades to the game music, finds the Player and sets a
 * 60-second countdown. Update spawns the first boss once the player's z reaches
 * distanciaHastaBoss. Each OnGUI call works out the time left, posts PersonajeHaMuerto once when
 * it reaches zero, adds forward progress to the static score, and writes distance and time to this
 * object's GUIText.
 */
using UnityEngine;

public class Hud : MonoBehaviour
{
        public static int score;
        /// <summary>
        /// Holds the level time at which the countdown ends, not the seconds remaining; with
        /// timeSinceLevelLoad 2 at Start it is 62.
        /// </summary>
        public static float timeLeft;

        private float startPos;
        public GameObject player;
        private float currentDist = 0.0f;
        private float oldDist = 0.0f;

        //boss
        public GameObject[] pfBoss;
        public float distanciaHastaBoss = 10.0f;
        /// <summary>
        /// Serves as the index into pfBoss and the count of bosses spawned; Update only spawns
        /// while it is 0, so one boss appears per level.
        /// </summary>
        private int bossCount = 0;
        private bool bossDropped;
        private bool deathPosted;
        private float distance;

        void Start()
        {
                //Llamar a la musica crossfade
                SoundController.PlayBgmCrossFade(SoundController.bgmGame, 1.0f, true);

                player = GameObject.Find("Player");
                if (!player)
                {
                        Debug.LogError("Player no encontrado!");
                }
                else
                {
                        startPos = player.transform.position.x;
                }

                timeLeft = Time.timeSinceLevelLoad + 60.0f;
                currentDist = oldDist = 0.0f;
        }

        void Update()
        {
                //BOSS
                distance = player.transform.position.z;
                if (distance >= distanciaHastaBoss && bossCount == 0)
                {
                        bossDropped = false;
                        if (!bossDropped)
                        {
                                Boss();
                        }
                }
        }

        void pjDead()
        {
                NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto");
        }

        //METODO AUXILIAR
        void Boss() //creacion del boss
        {
                bossDropped = true;
                // Spawns 50 units to -x of this HUD object, at height 10 and z 0, using this
                // object's rotation.
                GameObject o = Instantiate(pfBoss[bossCount], new Vector3(transform.position.x - 50, 10, 0), transform.rotation) as GameObject;
                o.transform.name = "Boss " + bossCount.ToString();
                bossCount++;
        }

        void OnGUI()
        {
                // Clamped at zero; the first GUI call at zero posts the death notification, once.
                float t = timeLeft - Time.timeSinceLevelLoad;
                string s = string.Empty;
                if (t < 0.0f)
                {
                        t = 0.0f;
                }
                if (t == 0.0f && !deathPosted)
                {
                        deathPosted = true;
                        pjDead();
                }

                //score

                distance = player.transform.position.z;

                // Only forward progress scores, a point for each tenth of a unit passed, so small
                // steps add up.
                if (distance > currentDist)
                {
                        currentDist = distance;
                        // Scores whole tenths: moving from 1.25 to 1.38 adds 13 - 12 = 1 point.
                        score += (int)(currentDist * 10) - (int)(oldDist * 10);
                        oldDist = currentDist;
                }

                s += "DISTANCE: ";
                // distance is the player's z, printed with one decimal.
                s += distance.ToString("00000.0") + " m";
                s += "\n";
                s += "TIME LEFT: " + t.ToString("0000.0") + " s";
                guiText.text = s;
        }
}
