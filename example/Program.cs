// The start: plays the host's part. It builds each scene in code, loads the first, feeds the
// player's commands from standard input and prints what the game shows. Clips, textures and styles
// are blank placeholders that carry a name.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// One clip shared by every script built through Script, which puts it into the script's boton
    /// field when the type has one.
    /// </summary>
    private static readonly AudioClip click = Clip("click");

    public static void Main(string[] args)
    {
        // The first command-line word names the first scene, and Intro is used when there is none.
        // A name not registered in Start loads nothing, and the loop goes on with no scene.
        Start(args.Length > 0 ? args[0] : "Intro");
        Show();
        string line;
        // Quit is tested before reading, so once a script calls Application.Quit no further line
        // is taken. The loop also ends at the end of input.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
            Show();
        }
        if (Engine.quit)
        {
            Console.WriteLine("The game quit.");
        }
    }

    /// <summary>
    /// Every builder must be in Engine.scenes before Engine.Start, because Application.LoadLevel
    /// accepts only registered names. Calling Start again overwrites the same keys and resets the
    /// run.
    /// </summary>
    public static void Start(string scene)
    {
        Engine.scenes["Intro"] = Intro;
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["About"] = About;
        Engine.scenes["Controles"] = Controles;
        Engine.scenes["SeleccionPlayer"] = SeleccionPlayer;
        // Game over and you win share one builder. They differ only in the script type and the
        // name of the background style.
        Engine.scenes["GameOver"] = () => Background<Gameover>("game over");
        Engine.scenes["YouWin"] = () => Background<GUIGameOver>("you win");
        Engine.scenes["Test"] = Test;
        Engine.Start(scene);
    }

    // One command: wait SECONDS, mouse X Y, click X Y, rclick, key KEY SECONDS or list. X and Y
    // are pixels from the top left of the 800 x 600 screen.
    public static void Do(string line)
    {
        // Runs of spaces count as one. A blank line gives no words and falls to the
        // unknown-command case.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Numbers are read in the invariant culture, so the decimal mark is always a point. A
        // missing or unreadable word throws out of Do, since nothing here catches it.
        Func<int, float> number = i => float.Parse(word[i], CultureInfo.InvariantCulture);
        switch (word.Length > 0 ? word[0] : "")
        {
            case "wait":
                // Engine.Run turns seconds into 0.02 s frames: wait 1 runs 50 frames, and wait 0
                // runs none.
                Engine.Run(number(1));
                break;
            case "mouse":
                // Input keeps the mouse from the bottom left, so y is flipped against the
                // 600-pixel height: mouse 400 150 stores (400, 450).
                Input.mousePosition = new Vector3(number(1), Screen.height - number(2), 0);
                break;
            case "click":
                Input.mousePosition = new Vector3(number(1), Screen.height - number(2), 0);
                // The press lasts one frame. Engine.Frame clears buttonsDown at its end, after
                // OnGUI has run, so a GUI.Button sees it once.
                Input.buttonsDown[0] = true;
                Engine.Frame();
                break;
            case "rclick":
                // The right button goes down wherever the mouse was last put, since rclick takes
                // no position.
                Input.buttonsDown[1] = true;
                Engine.Frame();
                break;
            case "key":
                // Letter case is ignored, and a name that is not a KeyCode throws.
                KeyCode key = Enum.Parse<KeyCode>(word[1], true);
                Input.keysHeld.Add(key);
                // The key is held through every frame of the given seconds and then let go: key P
                // 0.5 holds P for 25 frames.
                Engine.Run(number(2));
                Input.keysHeld.Remove(key);
                break;
            case "list":
                // No frame runs here, so the clock does not move.
                Engine.objects.ForEach(o => Console.WriteLine("  " + o.name + " [" + o.tag + "] " + o.transform.position));
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Prints the state after each command: the scene and clock, the clips played since the last
    /// Show, the shapes OnGUI drew in the last frame, every GUIText with its line breaks shown as
    /// bars, and each AudioSource still playing.
    /// </summary>
    private static void Show()
    {
        Console.WriteLine(Application.loadedLevelName + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
        Engine.played.ForEach(clip => Console.WriteLine("  plays " + clip));
        // Played clips are cleared so each Play is printed once. The drawn list is left alone,
        // because Engine.Frame empties it before each OnGUI pass.
        Engine.played.Clear();
        Engine.drawn.ForEach(shape => Console.WriteLine("  " + shape));
        foreach (GameObject o in Engine.objects)
        {
            foreach (GUIText text in o.GetComponents<GUIText>())
            {
                Console.WriteLine("  text: " + text.text.Replace("\n", " | "));
            }
            foreach (AudioSource source in o.GetComponents<AudioSource>().Where(s => s.isPlaying))
            {
                Console.WriteLine("  sound " + source.clip.name + " at volume " + source.volume.ToString("0.00", CultureInfo.InvariantCulture));
            }
        }
    }

    private static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// localScale is also the box size in the engine's overlap test: 40, 1, 10 reaches 20 to either
    /// side in x.
    /// </summary>
    private static GameObject Box(GameObject o, string tag, bool trigger, float x, float y, float z)
    {
        o.tag = tag;
        o.transform.localScale = new Vector3(x, y, z);
        o.AddComponent<Collider>().isTrigger = trigger;
        return o;
    }

    private static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    private static GUIStyle Style(string name)
    {
        return new GUIStyle { name = name };
    }

    // Places a button by the script's fractions of the screen, the fields ending in the set's suffix.
    private static void Place(MonoBehaviour script, string set, float x, float y, float width, float height)
    {
        // The suffix is appended to each name: set "2" writes posicion_X2, posicion_Y2, escala_X2
        // and escala_Y2, in the order x, y, width, height.
        string[] fields = { "posicion_X", "posicion_Y", "escala_X", "escala_Y" };
        float[] values = { x, y, width, height };
        for (int i = 0; i < 4; i++)
        {
            // GetField finds only public fields. A name the script lacks gives null, and SetValue
            // then throws.
            script.GetType().GetField(fields[i] + set).SetValue(script, values[i]);
        }
    }

    /// <summary>
    /// Each script gets its own object, named after its type, with an AudioSource beside it.
    /// </summary>
    private static T Script<T>(string title = null) where T : MonoBehaviour
    {
        GameObject o = Make(typeof(T).Name);
        o.AddComponent<AudioSource>();
        T script = o.AddComponent<T>();
        // boton and fondo are optional, and the ?. skips a type without the field. Without a
        // title, fondo gets a style whose name is null.
        script.GetType().GetField("boton")?.SetValue(script, click);
        script.GetType().GetField("fondo")?.SetValue(script, Style(title));
        return script;
    }

    private static void SoundInit(GameObject o)
    {
        // The prefab is handed to SoundInit through pfSoundController, and its bgm lists the menu
        // music first and the game music second.
        GameObject prefab = Engine.Prefab("Sound Controller");
        prefab.AddComponent<SoundController>().bgm = new[] { Clip("menu music"), Clip("game music") };
        o.AddComponent<SoundInit>().pfSoundController = prefab;
    }

    private static void Intro()
    {
        Make("Main Camera", 0, 1, -10).AddComponent<CameraController>();
        Make("Intro").AddComponent<presentacio>();
    }

    private static void Menu()
    {
        GUI_Menu menu = Script<GUI_Menu>();
        menu.buton = Style("about");
        menu.buton2 = Style("controls");
        menu.buton3 = Style("play");
        menu.buton4 = Style("quit");
        // The first set has an empty suffix, so its fields carry no number. The tops at 0.3, 0.42,
        // 0.54 and 0.66, each 0.1 high, leave a gap of 0.02 between buttons.
        Place(menu, "", 0.35f, 0.3f, 0.3f, 0.1f);
        Place(menu, "2", 0.35f, 0.42f, 0.3f, 0.1f);
        Place(menu, "3", 0.35f, 0.54f, 0.3f, 0.1f);
        Place(menu, "4", 0.35f, 0.66f, 0.3f, 0.1f);
        SoundInit(menu.gameObject);
    }

    private static void About()
    {
        About about = Script<About>();
        about.buton = Style("back");
        Place(about, "", 0.05f, 0.85f, 0.2f, 0.1f);
    }

    private static void Controles()
    {
        GUI_Controles controls = Script<GUI_Controles>();
        controls.buton2 = Style("play");
        controls.buton3 = Style("back");
        // Only sets 2 and 3 are placed: play at the bottom right, and back at the same bottom-left
        // spot used in About.
        Place(controls, "2", 0.75f, 0.85f, 0.2f, 0.1f);
        Place(controls, "3", 0.05f, 0.85f, 0.2f, 0.1f);
    }

    private static void SeleccionPlayer()
    {
        GUI_SleccionPlayer select = Script<GUI_SleccionPlayer>();
        select.buton = Style("player 1");
        select.buton2 = Style("player 2");
        select.buton3 = Style("back");
        // Two large choices side by side: the first spans 0.1 to 0.45, and after a gap of 0.1 the
        // second spans 0.55 to 0.9.
        Place(select, "", 0.1f, 0.4f, 0.35f, 0.3f);
        Place(select, "2", 0.55f, 0.4f, 0.35f, 0.3f);
        Place(select, "3", 0.05f, 0.85f, 0.2f, 0.1f);
    }

    // Game over and you win: a full-screen background with its back button.
    private static void Background<T>(string title) where T : MonoBehaviour
    {
        T script = Script<T>(title);
        // Unlike boton and fondo, buton is required here. Both background types must declare it,
        // or GetField gives null and SetValue throws.
        script.GetType().GetField("buton").SetValue(script, Style("back"));
        Place(script, "3", 0.4f, 0.8f, 0.2f, 0.1f);
    }

    // The run: the player, the endless stage, scenery, food and turbo items, enemies, walls, the
    // goal, the bars, the HUD with its boss, and two cameras.
    private static void Test()
    {
        // The player is the only box in this scene that is not a trigger, and it carries a
        // Rigidbody, so every trigger it overlaps reports to both sides. It is 2 tall and stands
        // at y 1.
        GameObject player = Box(Make("Player", 0, 1, 0), "Player", false, 1, 2, 1);
        player.AddComponent<PlayerController>();
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();

        GameObject[] blocks = new GameObject[10];
        for (int i = 0; i < blocks.Length; i++)
        {
            // Ten block prefabs, all 40 wide and 1 tall, with the length growing by 2: block 0 is
            // 10 long and block 9 is 28.
            blocks[i] = Box(Engine.Prefab("Block " + i), "suelo", true, 40, 1, 10 + 2 * i);
        }
        CreateStage stage = Make("Stage").AddComponent<CreateStage>();
        stage.prefab = blocks;
        stage.eraseDistance = 40;

        GameObject[] scenery = { Engine.Prefab("Tree"), Engine.Prefab("Rock") };
        foreach (GameObject prefab in scenery)
        {
            Box(prefab, "cosas", true, 2, 6, 2).AddComponent<Objetos>();
        }
        Make("Scenery").AddComponent<ObjectsCreate>().prefabs = scenery;

        for (int i = 0; i < 24; i++)
        {
            // Food lies in three lanes. Its x cycles through -8, 0 and 8, and its z steps by 18
            // from 20 to 434.
            Box(Make("Food", (i % 3 - 1) * 8, 1, 20 + 18 * i), "Untagged", true, 1, 1, 1).AddComponent<ItemBocataController>();
        }
        for (int i = 0; i < 6; i++)
        {
            // Turbo items alternate between x -4 and 4, one every 60 from z 50 to 350.
            Box(Make("Turbo", (i % 2) * 8 - 4, 1, 50 + 60 * i), "Untagged", true, 1, 1, 1).AddComponent<ItemTurboController>();
        }
        for (int i = 0; i < 2; i++)
        {
            // The first enemy stands at x 10, z 80 and the second at x -10, z 200. Each also has a
            // Rigidbody, so it can pair with other trigger boxes too.
            GameObject enemy = Box(Make("Enemy", 10 - 20 * i, 1, 80 + 120 * i), "Untagged", true, 2, 2, 2);
            enemy.AddComponent<AudioSource>();
            enemy.AddComponent<Rigidbody>();
            enemy.AddComponent<EnemyController>().enemyAudio = Clip("enemy");
        }
        Box(Make("Wall", 0, 1, 100), "CollMuro", true, 40, 4, 1);
        Box(Make("Wall", 0, 1, 400), "CollMuro", true, 40, 4, 1);
        // The goal is 150 wide, so the player's box meets it at any x with absolute value below
        // 75.5, within 1 of z 800.
        Box(Make("Goal", 0, 1, 800), "Untagged", true, 150, 10, 1).AddComponent<YouWin>();

        BarrasItems bars = Script<BarrasItems>();
        bars.player = player;
        bars.turboSound = Clip("turbo");
        bars.barraBocata = Style("food bar");
        bars.barraTurbo = Style("turbo bar");
        // Both bars share one back texture object and one front texture object.
        bars.imagenFondo = bars.imagenFondo2 = new Texture2D { name = "bar back" };
        bars.imagenFrente = bars.imagenFrente2 = new Texture2D { name = "bar front" };

        GameObject boss = Box(Engine.Prefab("Boss"), "Boss", true, 4, 4, 4);
        boss.AddComponent<AudioSource>();
        EnemyBossFollow follow = boss.AddComponent<EnemyBossFollow>();
        follow.moveSpeed = 10;
        // The boss's head is its own transform.
        follow.head = boss.transform;
        follow.bossAudio = Clip("boss");
        GameObject hud = Make("HUD");
        // This GUIText is what Show prints as the HUD's text.
        hud.AddComponent<GUIText>();
        Hud hudScript = hud.AddComponent<Hud>();
        hudScript.distanciaHastaBoss = 150;
        // The HUD receives the boss as a one-item array, together with a distance of 150.
        hudScript.pfBoss = new[] { boss };
        SoundInit(hud);

        // The follow camera starts 10 up and 10 back, and a second camera object gets the player
        // as its target.
        CameraFollow follower = Make("Main Camera", 0, 10, -10).AddComponent<CameraFollow>();
        follower.personaje = player.transform;
        follower.separacion = 10;
        Make("Camera 2").AddComponent<ObjCamera>().target = player;
    }
}
