/*
 * Builds an endless track by laying prefab blocks end to end along world z. Start finds the Player
 * and fills the array with maxBlocks blocks. Each Update, once the oldest block is farther than
 * eraseDistance from the player, it is destroyed, the rest shift down, and a new block is appended
 * at the end. CreatePrefab picks the prefab index from a random roll and advances drawDistance by
 * the block's z scale, so the next block starts where this one ends.
 */
using UnityEngine;

public class CreateStage : MonoBehaviour
{
        //VARIABLES
        public const int maxBlocks = 10;

        public GameObject[] prefab;
        public float eraseDistance;

        /// <summary>
        /// Ordered oldest first; index 0 is the block MakeNew checks for removal.
        /// </summary>
        private GameObject[] blocks = new GameObject[maxBlocks];
        private float drawDistance;
        /// <summary>
        /// The last index chosen by a loop that redraws on a repeat, so those picks never match the
        /// block before.
        /// </summary>
        private int pfOld = -1;
        private GameObject player;
        private PlayerController playerController;
        private int blockNum = 0;

        //METODOS
        void Start()
        {
                player = GameObject.Find("Player");
                if (!player)
                {
                        Debug.LogError("Objeto PLAYER no encontrado.");
                }
                else
                {
                        playerController = player.GetComponent<PlayerController>();
                        if (!playerController)
                        {
                                Debug.LogError("Componente PlayerController no encontrado.");
                        }
                }

                drawDistance = 0.0f;
                pfOld = -1;
                blockNum = 0;
                FirstDraw();
        }

        void Update()
        {
                MakeNew();
        }

        //METODOS AUXILIARIES
        void FirstDraw()
        {
                for (int c = 0; c < maxBlocks; c++)
                {
                        blocks[c] = CreatePrefab();
                }
        }

        GameObject CreatePrefab()
        {
                int pf = 0;
                GameObject o = null;

                // Roll 0..99: above 50 picks 1..6, 46..50 gives 8, 26..45 gives 7, and 0..25 gives
                // 0, or a random 0..6 once more than 150 units are laid.
                int roll = Random.Range(0, 100);

                if (roll > 50)
                {
                        do
                        {
                                pf = Random.Range(1, 7);
                                // When the previous pick was 2, a draw of 1 becomes 2 and the loop
                                // draws again, so 1 never directly follows 2 here.
                                if (pfOld == 2 && pf == 1)
                                {
                                        pf = pfOld;
                                }

                        } while (pf == pfOld);
                        pfOld = pf;
                }
                else
                {
                        if (roll > 25)
                        {
                                if (roll > 45)
                                {
                                        pf = 8;
                                }
                                else
                                {
                                        pf = 7;
                                }
                        }
                        else
                        {
                                if (drawDistance > 150.0f)
                                {
                                        do
                                        {
                                                pf = Random.Range(0, 7);
                                        } while (pf == pfOld);
                                        pfOld = pf;
                                }
                                else
                                {
                                        pf = 0;
                                }
                        }
                }
                blockNum++;
                // Every 20th block is forced to prefab 9, overriding the roll.
                if (blockNum >= 20)
                {
                        blockNum = 0;
                        pf = 9;
                }

                // Until 15 units of track are laid the block is forced to 0, even over the
                // 20th-block rule.
                if (drawDistance < 15.0f)
                {
                        pf = 0;
                }

                o = Instantiate(prefab[pf]) as GameObject;

                o.transform.position = drawDistance * Vector3.forward;
                o.transform.name = "BLOCK_" + drawDistance.ToString("000000");
                // A block with z scale 5 placed at 30 makes the next one start at 35.
                drawDistance += o.transform.localScale.z;

                return o;
        }

        void MakeNew()
        {
                float d;

                // Only one block is replaced per frame, even if several are out of range.
                d = Vector3.Distance(player.transform.position, blocks[0].transform.position);

                if (d > eraseDistance)
                {
                        Destroy(blocks[0]);
                        // Shifting keeps the array ordered by position along z.
                        for (int c = 0; c < blocks.Length - 1; c++)
                        {
                                blocks[c] = blocks[c + 1];
                        }
                        blocks[blocks.Length - 1] = CreatePrefab();
                }
        }

}
