using UnityEngine;

/// <summary>
/// Persistent music player. Channels 0 and 1 alternate as master during crossfades.
/// </summary>
public class SoundController : MonoBehaviour
{
    #region Constants

    private const uint bgmChan1 = 0;
    private const uint bgmChan2 = 1;

    public const uint bgmMenu = 0;
    public const uint bgmGame = 1;

    #endregion Constants

    #region Atributs

    //EL propi sound controller
    private static SoundController soundController;

    //Array canals de audio final
    static AudioSource[] soundChannel = new AudioSource [10];

    //Constant canal de la cançó que està sonant ara
    private static int currentTrack;

    //Indica si el CrossFade està actiu o no
    private bool crossFade;

    //Control de quins dos canals són els que s'estan ocupant pels CrossFade
    private uint masterChan;

    //Variables de control del crossFade
    private static float crossTime;
    private static float crossLength;


    public AudioClip[] bgm;

    #endregion

    #region Mètodes Propis

    //Funció que serveix per inicialitzar els canals d'Audio
    private void Awake ()
    {
        //Inicialitzo el SoundController
        soundController = this;

        //Em cuido de que aquest objecte no sigui destruït
        DontDestroyOnLoad(gameObject);

        //Inicialitzo tots els canals d'Audio de soundController
        for (uint i = 0; i < soundChannel.Length; i++)
        {
            // All sources are added to this one object, which survives scene loads.
            soundChannel[i] = gameObject.AddComponent<AudioSource>();
            soundChannel[i].playOnAwake = false;
            soundChannel[i].loop = false;
        }

        //Inicialitzo variables de control
        currentTrack = -1;

        // Channel 0 starts as the channel currently heard.
        masterChan = 0;
    }

    //Funció per actualitzar els canals d'audio
    private void Update ()
    {
        if (crossFade)
        {
            DoCrossFade();
        } 
    }

    //Funció en la que es porta a terme el CrossFade
    private void DoCrossFade ()
    {
        //Últilitzo variables locals
        float volOut;
        float volIn;

        //Faig els càlculs
        float t = crossTime - Time.time;

        //Si el temps es negatiu l'igualo a 0 perquè pugui parar el canal al final
        if (t < 0)
        {
            t = 0;
        }

        //Calculo el volum de sortida
        volOut = t/crossLength;
        
        //Calculo el volum d'entrada
        volIn = 1.0f - volOut;

        //LLavor podem fer el canvi de volums, tindré en compte quin canal es cada
        if (masterChan == 0)
        {
            soundChannel[0].volume = volOut;
            soundChannel[1].volume = volIn;
        }
        else
        {
            soundChannel[0].volume = volIn;
            soundChannel[1].volume = volOut;
        }

        //Si he acabat de fer el canvi atura el canal
        if (t <= 0)
        {
            // Stops the old channel and swaps master, so the next fade starts from the new track.
            soundChannel[masterChan].Stop();

            if (masterChan == 0)
            {
                masterChan = 1;
            }
            else
            {
                masterChan = 0;
            }

            crossFade = false;
        }
    }

    #endregion

    #region Metodes Públics

    //Funció per una cançó
    public static void PlayBgm (uint track, bool loop = true)
    {
        //Primer he de comprobar que no estigui reproduint DEL TOT la cançó
        if (currentTrack != track)
        {
            //Aturo els dos canals d'audio si es que està utilitzant-los
            if (soundChannel[0].isPlaying)
            {
                // Both channels stop so only the new track plays afterwards.
                soundChannel[0].Stop();
            }

            if (soundChannel[1].isPlaying)
            {
                soundChannel[1].Stop();
            }

            //Finalmen activo el com a primer canal, que es el que emprare
            soundChannel[0].clip = soundController.bgm[track];
            soundChannel[0].loop = loop;
            soundChannel[0].Play();
            // Channel 0 now holds the track, so it becomes master, and a running fade ends.
            soundController.masterChan = 0;
            soundController.crossFade = false;

            soundChannel[0].volume = 1.0f;
            
            //FInalmen assigno el valor de la cançó
            currentTrack = (int)track;
        }
    }

    //Funció pel crossFade
    public static void PlayBgmCrossFade (uint track, float time = 1.0f, bool loop = true)
    {
        int idChannel = -1;

        // Rejected while a fade is running or when the track index is out of range.
        if (track < soundController.bgm.Length && !soundController.crossFade)
        {
            //Primer guardo el id del canal anterior, activant el nou canal extra, posant-lo a 0
            if (soundController.masterChan == 0)
            {
                // The new track goes on whichever of channels 0 and 1 is not master.
                idChannel = 1;
            }
            else
            {
                idChannel = 0;
            }

            //Preparo el canal per la nova cançó
            soundChannel[idChannel].Stop();
            soundChannel[idChannel].clip = soundController.bgm[track];
            soundChannel[idChannel].volume = 0;
            soundChannel[idChannel].Play();

            //FInalment activo el tema del crossFade
            crossTime = Time.time + time;
            crossLength = time;
            soundController.crossFade = true;
            currentTrack = (int)track;
            soundChannel[idChannel].loop = loop;
        }
        else
        {
            Debug.LogError ("No es pot realitzar el CrossFade de la música sol·licitada");
        }
    }

    #endregion
}
