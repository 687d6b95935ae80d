// The start example. This program plays the engine's part for the game's real scripts, on the
// engine stand-in (stubs/): it starts at the NewIntro screen as the game does, and whenever the
// game loads a scene it creates that scene's GameObjects (only those whose scripts the walk starts,
// with the components those scripts look up), runs frames, and taps the buttons that a player
// would by calling the scripts' click handlers, as the engine's UI does. Scenes and prefabs are
// engine assets that are not written: where a script loads a prefab, the stand-in's answer (null,
// then an ArgumentException from Instantiate) shows what the game does then.
using System;
using Menus.NewIntroMenu;
using SVGImporter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine();
            Console.WriteLine("=== scene loaded: " + scene.name);
            CreateScene(scene.name);
        };

        Application.LoadLevel("NewIntro");
        Frames(0.1f);
        Console.WriteLine("credits button still there: " + (GameObject.Find("CreditsButton") != null)
            + " (it stays only once every grade FIVE run is passed)");
        Click("Paddle", () => Object.FindObjectOfType<NewIntroMenuActionManager>().clickPaddle());
        Frames(0.1f);

        Click("grade ONE", () => Object.FindObjectOfType<SelectLevelScreenUi>().selectGrade1());
        Console.WriteLine("selected grade saved: " + LevelLauncher.selectedGrade
            + ", its maps: grade " + LevelLauncher.levelMaps.Grade + " (" + LevelLauncher.levelMaps.maps.Count + " runs)");
        Click("run 1", () => Object.FindObjectOfType<RunSelectPanelUiElement>().clickRun(1));
        PrintChosenMap();

        // The confirm panel's button launches the run through the game's own call.
        Click("confirm the run", () => SelectLevelScreen.launchGameViaPergatory());
        Frames(0.1f);   // ConfirmShortRun loads; its ImmediatelyLoadRiverRunFunction starts River01
        Frames(0.1f);

        // The stand-in has no physics engine, so no water drag: the speed grows while the buttons are held.
        Console.WriteLine("hold both forward paddle buttons");
        Object.FindObjectOfType<GoLeftButton>().mouseDown();
        Object.FindObjectOfType<GoRightButton>().mouseDown();
        for (int second = 1; second <= 4; second++)
        {
            Frames(1f);
            PrintRun(second);
        }
        Object.FindObjectOfType<GoLeftButton>().mouseUp();
        Object.FindObjectOfType<GoRightButton>().mouseUp();
        Frames(0.5f);
        Console.WriteLine("buttons released:");
        PrintRun(4.5f);
    }

    // What the engine creates when it loads each scene of the walk.
    static void CreateScene(string name)
    {
        switch (name)
        {
            case "NewIntro":
                New("IntroMenu").AddComponent<NewIntroMenuActionManager>();
                New("CreditsButton").AddComponent<CreditsButton>();
                break;
            case "NewSelectLevel":
                New("LevelSelectCanvas").AddComponent<TagLevelSelectCanvas>();
                New("SelectLevelScreen").AddComponent<SelectLevelScreen>();
                New("SelectLevelScreenUi").AddComponent<SelectLevelScreenUi>();
                New("RunButtons").AddComponent<RunSelectPanelUiElement>();
                break;
            case "ConfirmShortRun":
                New("Loader").AddComponent<ImmediatelyLoadRiverRunFunction>();
                break;
            case "River01":
                GameObject block = New("RiverBlock");
                block.tag = "RiverBlock";
                block.AddComponent<TagRiverBlock>();
                New("RiverBuilder").AddComponent<RiverBuilder>();

                GameObject kayaker = New("Kayaker");
                kayaker.AddComponent<Rigidbody2D>();
                kayaker.AddComponent<Animator>();
                GameObject boat = New("Kayak");
                boat.transform.SetParent(kayaker.transform);
                boat.AddComponent<Animator>();
                boat.AddComponent<TagKayak>();
                kayaker.AddComponent<CharacterAnimationController>();
                kayaker.AddComponent<CharacterController>();

                New("InputController").AddComponent<InputController>();
                PaddleButton<GoLeftButton>();
                PaddleButton<GoRightButton>();
                PaddleButton<GoReverseLeftButton>();
                PaddleButton<GoReverseRightButton>();

                GameObject timer = New("Timer");
                timer.AddComponent<Text>();
                timer.AddComponent<Timer>();
                GameObject score = New("Score");
                score.AddComponent<Score>();
                score.AddComponent<Text>();
                score.AddComponent<ScoreDisplay>();
                New("BonusManager").AddComponent<BonusManager>();
                New("Stats").AddComponent<Stats>();
                break;
        }
    }

    static GameObject New(string name)
    {
        return new GameObject(name);
    }

    static void PaddleButton<T>() where T : GoDirButton
    {
        GameObject button = New(typeof(T).Name);
        button.AddComponent<SVGImage>();
        button.AddComponent<SVGFrameAnimator>();
        button.AddComponent<T>();
    }

    // Frames of 0.02 s for the given game seconds.
    static void Frames(float seconds)
    {
        for (int i = 0; i < Mathf.CeilToInt(seconds / 0.02f); i++) Engine.RunFrame(0.02f);
    }

    // A UI click: the engine logs an exception thrown by a click handler and goes on.
    static void Click(string button, Action handler)
    {
        Console.WriteLine("tap: " + button);
        try { handler(); }
        catch (Exception e) { Console.WriteLine("  (engine log) " + e.GetType().Name + ": " + e.Message); }
    }

    static void PrintChosenMap()
    {
        LevelMap map = LevelLauncher.levelMap;
        Level level = Level.getInstance();
        if (map == null) { Console.WriteLine("no map chosen"); return; }
        Console.WriteLine("chosen map: grade " + map.Grade + ", access " + map.AccessId + ", seed " + map.Seed
            + ", blocks " + map.BlocksInLevel + ", playable " + map.LevelPlayable);
        Console.WriteLine("level set up: grade " + level.grade + ", access " + level.access + ", seed " + level.Seed
            + ", theme " + level.locationTheme + ", run mode " + level.RunMode);
    }

    static void PrintRun(float second)
    {
        CharacterController kayaker = Object.FindObjectOfType<CharacterController>();
        Rigidbody2D body = kayaker.GetComponent<Rigidbody2D>();
        Console.WriteLine(string.Format("  t={0}s kayak at ({1:0.00}, {2:0.00}), speed {3:0.00}, timer {4}, score {5}",
            second, kayaker.transform.position.x, kayaker.transform.position.y, body.velocity.magnitude,
            Object.FindObjectOfType<Timer>().GetComponent<Text>().text, Object.FindObjectOfType<ScoreDisplay>().GetComponent<Text>().text));
    }
}
