using UnityEngine;

public class SoundInit : MonoBehaviour
{
    private const string soundControllerName = "Sound Controller";
	
	public GameObject pfSoundController;

    void Awake ()
    {
		//Mira si prefab està assignat
		if (pfSoundController == null)
		{
			Debug.LogError("Sound Controller no assignat!!");
		}
		//Controla que no existeixi un objecte amb el mateix nom
        else if (!GameObject.Find(soundControllerName))
        {
			GameObject soundController = Instantiate(pfSoundController) as GameObject;
			soundController.transform.name = soundControllerName;
        }
    }
}
