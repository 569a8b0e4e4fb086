/*
 * Spawns fifty randomly chosen prefabs at random ground positions when the scene starts.
 */
using UnityEngine;

public class ObjectsCreate : MonoBehaviour {
		
	public GameObject[] prefabs;
	private GameObject[] obj = new GameObject[50];

	private Vector3 posObjects;
	
	// Use this for initialization
	void Start () {
		for(int i = 0; i < obj.Length; i++){
			// Integer Range excludes its maximum, so x falls in -75..74 and z in 0..499.
			posObjects.x = Random.Range(-75,75);
			posObjects.y = 0.0f;
			posObjects.z = Random.Range(0,500);
			
			obj [i] = Instantiate (prefabs [Random.Range (0, prefabs.Length)]) as GameObject;
			obj [i].transform.position = posObjects;	
			
		}
	}

   }
