// The host's part that Unity's player does: it builds the scenes in code (the values set here stand
// for what Unity's inspector holds), runs 30 frames a second and reads the keyboard.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The clickable choices of the scene now built, in the order printed; entry i is pressed with
    /// the digit i + 1.
    /// </summary>
    static List<(string label, Action click)> buttons = new List<(string, Action)>();

    static void Main()
    {
        var keys = new ConcurrentQueue<char>();
        // Keys are read on their own thread so the frame loop never waits for typing; as a
        // background thread it does not keep the process alive once Main returns.
        new Thread(() =>
        {
            // With redirected input, Read gives -1 at the end of the stream, which ends this loop.
            for (int key; (key = Console.IsInputRedirected ? Console.In.Read() : Console.ReadKey(true).KeyChar) >= 0;)
                keys.Enqueue((char)key);
        }) { IsBackground = true }.Start();
        Start(0);
        var clock = Stopwatch.StartNew();
        // next is the planned start of the coming frame in milliseconds, raised by 33.33 each time
        // against one fixed clock, so a slow frame shortens the following sleep instead of
        // delaying every later frame; with next at 100 and 95 ms elapsed the loop sleeps 5 ms, and
        // with 110 elapsed it does not sleep.
        for (double next = 0; !Application.quitting; next += 1000 / 30.0)
        {
            Thread.Sleep(Math.Max(0, (int)(next - clock.ElapsedMilliseconds)));
            // Only one queued key is taken per frame, so a burst of typing is spread over the
            // frames that follow.
            Step(keys.TryDequeue(out char key) ? key.ToString() : "");
        }
    }

    // Registers the scenes in build order and loads one.
    public static void Start(int scene)
    {
        // Reset comes first so that a second call, as each test makes, neither keeps the previous
        // objects nor registers the scenes twice.
        Engine.Reset();
        var scenes = new (string, Action)[] { ("Main Menu", MainMenu), ("Level 1", () => Level(1)), ("Level 2", () => Level(2)), ("Credits", Credits) };
        foreach (var (name, build) in scenes)
            SceneManager.Add(name, () => { buttons.Clear(); build(); });
        // LoadScene only records the index; the zero-second frame that follows loads the scene at
        // its end without advancing game time, so the scene's Start methods run on the first Step.
        SceneManager.LoadScene(scene);
        Engine.Frame(0, "");
    }

    // One frame with the keys typed in it; in a scene with buttons, the keys 1, 2, ... click them.
    public static void Step(string keys)
    {
        // The first key picks a button: '1' gives index 0 and '2' gives 1, while Space or a letter
        // falls outside the list and is passed on as typing.
        int button = keys.Length > 0 ? keys[0] - '1' : -1;
        if (button >= 0 && button < buttons.Count)
        {
            buttons[button].click();
            // A key that clicked is not passed on, so the scripts do not also see the digit as
            // typed input.
            keys = "";
        }
        // Each frame counts as exactly 1/30 s whatever time really passed, so the same keys always
        // give the same game.
        Engine.Frame(1 / 30f, keys);
    }

    static void Button(string label, Action click)
    {
        buttons.Add((label, click));
        Console.WriteLine($"{buttons.Count}: {label}");
    }

    static void MainMenu()
    {
        var menu = new GameObject("MenuScript").AddComponent<MenuScript>();
        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        for (int i = 0; i < 5; i++)
            audio.audioClips.Add(new AudioClip("clip " + i, 1));
        audio.emptyGameObject = GameObject.Prefab("Audio");
        Button("Start", () => { menu.StartGame(); audio.ButtonClick(); });
        Button("Quit", menu.QuitGame);
    }

    static void Credits() => Button("Back", new GameObject("creditScript").AddComponent<creditScript>().BacktoMenu);

    static GameObject Object(string name, GameObject parent, float x, float y, bool active = true)
    {
        var g = new GameObject(name, parent?.transform);
        g.transform.localPosition = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// trigger defaults to true, so only boxes made with trigger: false can hold up a falling body;
    /// each box is one unit high and width wide, centred on x and y.
    /// </summary>
    static GameObject Box(string name, GameObject parent, float x, float y, float width, string tag = "Untagged", bool trigger = true, bool active = true)
    {
        var g = Object(name, parent, x, y, active);
        g.tag = tag;
        var box = g.AddComponent<Collider2D>();
        box.size = new Vector3(width, 1, 0);
        box.isTrigger = trigger;
        return g;
    }

    // Level 1 and Level 2: the map scrolls towards the wizard, who stands at x 0; its x are the map's.
    static void Level(int level)
    {
        var map = Object("Map", null, 0, 0);
        var platformMove = map.AddComponent<PlatformMove>();
        platformMove.speed = -2;
        platformMove.level = level - 1;
        // The three grounds span x -5 to 20, 24 to 52 and 56 to 200 with tops at y -0.5, leaving
        // gaps at 20 to 24 and 52 to 56 that the bridge and the platform, each 4 wide at 22 and
        // 54, exactly cover.
        Box("Ground", map, 7.5f, -1, 25, trigger: false);
        Box("Ground", map, 38, -1, 28, trigger: false);
        Box("Ground", map, 128, -1, 144, trigger: false);
        // The dead box spans y -3.5 to -2.5, well below the ground, so only a body that has
        // dropped through a gap reaches it.
        Box("Dead", map, 100, -3, 400, "dead");
        Box("Tutorial", map, 3, 0, 1, "tutorial");
        Box("Censor", map, 10, 0, 1, "censor");
        Box("CensorCombination", map, 27, 0, 1, "censorCombination");
        var bridges = Object("Bridges", map, 22, -1);
        // The bridge piece starts hidden, so the gap from 20 to 24 stays open until it is shown.
        Box("Bridge", bridges, 0, 0, 4, trigger: false, active: false);
        var transparantBridges = Object("TransparantBridges", map, 22, -1);
        Object("TransparantBridge", transparantBridges, 0, 0, false);
        var platform = Object("Platform", map, 54, -1);
        Box("PlatformPiece", platform, 0, 0, 4, trigger: false, active: false);
        var wordBridges = Object("WordBridges", map, 54, 1);
        for (int i = 0; i < 2; i++)
            Object("Canvas", Object("WordBridge", wordBridges, 0, 0, false), 0, 0);

        var typing = new GameObject("Typing");
        var typeRepair = typing.AddComponent<TypeRepair>();
        typeRepair.bridges = bridges;
        typeRepair.transparantBridges = transparantBridges;
        typeRepair.typeBarAmountPlus = 0.125f;
        var wordSpawner = typing.AddComponent<WordSpawner>();
        wordSpawner.wordPrefab = GameObject.Prefab("Word");
        // Instantiating the prefab remaps references between its copied parts, so each word's
        // WordDisplay points at its own copied Text, not the prefab's.
        wordSpawner.wordPrefab.AddComponent<WordDisplay>().wordText = wordSpawner.wordPrefab.AddComponent<Text>();
        wordSpawner.wordCanvas = wordBridges.transform.GetChild(0).GetChild(0);
        var typeWordRepair = typing.AddComponent<TypeWordRepair>();
        typeWordRepair.wordSpawner = wordSpawner;
        typeWordRepair.platform = platform;
        typing.AddComponent<WordInput>().typeWordRepair = typeWordRepair;
        var typeBar = new GameObject("TypeBar");
        typeBar.AddComponent<TypeBarScript>().TypeBar = typeBar.AddComponent<Image>();
        var combBar = new GameObject("CombBar");
        combBar.AddComponent<CombBarScript>().Bar = combBar.AddComponent<Image>();

        var levelLoader = new GameObject("LevelLoader");
        var transition = new GameObject("Transition", levelLoader.transform);
        var loader = levelLoader.AddComponent<LevelLoader>();
        loader.typeRepair = typeRepair;
        loader.sceneTransition = transition;
        loader.transitionAnim = transition.AddComponent<Animator>();
        // In state end the event at 0.5 s calls ANIM_disable_scene_transition on the Transition's
        // behaviours, which at 1/30 s a frame is about the fifteenth frame.
        loader.transitionAnim.state = "end";
        loader.transitionAnim.events.Add(("end", 0.5f, "ANIM_disable_scene_transition"));
        transition.AddComponent<SceneTransitionDisabler>().levelLoader = levelLoader;

        // At y 0 the wizard's lower edge meets the ground top at -0.5, so the fall check, which
        // tests overlap one step lower, finds ground and the wizard stays up.
        var wizard = Box("Wizard", null, 0, 0, 1, "Player", false);
        wizard.AddComponent<Rigidbody2D>();
        var wizardMovement = wizard.AddComponent<WizardMovement>();
        wizardMovement.mashType = typeRepair;
        wizardMovement.combType = typeWordRepair;
        wizardMovement.lvlLoad = loader;
        wizardMovement.tutorial1 = Object("tutorial1", null, 0, 0, false);
        wizardMovement.tutorial2 = Object("tutorial2", null, 0, 0, false);
        var goal = Box("Goal", map, level == 1 ? 62 : 150, 0, 1).AddComponent<GoalsScript>();
        goal.TextWin = Object("TextWin", null, 0, 0, false);
        goal.levelLoader = loader;

        // Level 2 ends when the book reaches censorWin; in Level 1 the goal comes first.
        Box("MagicBook", null, 6, 3, 1, trigger: false).AddComponent<BookFlying>().level = level - 1;
        // The marks sit at 100 and 110 in Level 1, past the goal at 62, and at 66 and 76 in Level
        // 2, before the goal at 150.
        Box("censorendgame", map, level == 1 ? 100 : 66, 3, 1, "censorendgame");
        Box("censorWin", map, level == 1 ? 110 : 76, 3, 1, "censorWin");
    }
}
