/*
 * Drives the NewIntro main menu, the NewSelectLevel level select and the run launch through
 * LevelLauncher, ScreenLoader and Application.LoadLevel, then checks which scene loads and how the
 * Level singleton is set up. Each test class registers the components to build when a scene loads.
 * LevelSelectTests shares its scene builder and loader with LaunchRunTests. Grade, map and rating
 * state lives in statics such as LevelLauncher.selectedGrade, LevelLauncher.levelMaps and the
 * LevelMaps.l1 to l5 tables, and each test sets what it needs before loading a scene. A scene load
 * takes effect one frame later, so the tests wait one frame before reading loadedLevelName, and
 * two frames after loading before looking up its objects.
 */
using System;
using Menus.NewIntroMenu;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The main menu of the NewIntro scene.
public class MainMenuTests : EngineTest
{
    /// <summary>
    /// Builds a CreditsButton on every NewIntro load, yet the new-player test finds none. The
    /// scene's own code must therefore remove it unless the grade-five rule below holds.
    /// </summary>
    public MainMenuTests()
    {
        OnScene("NewIntro", () => { Make<NewIntroMenuActionManager>(); Make<CreditsButton>(); });
    }

    /// <summary>
    /// Loads a fresh NewIntro first, so each click starts from the menu and two clicks in one test
    /// never chain. Two frames let the menu's objects start. One frame after the click lets the
    /// requested scene load before its name is read.
    /// </summary>
    private static string SceneAfter(Action<NewIntroMenuActionManager> click)
    {
        Application.LoadLevel("NewIntro");
        Frames(2);
        click(Object.FindObjectOfType<NewIntroMenuActionManager>());
        Frames(1);
        return Application.loadedLevelName;
    }

    [Fact]
    public void PaddleOpensTheLevelSelectAndANewPlayerHasNoCredits()
    {
        Application.LoadLevel("NewIntro");
        Frames(2);
        // A player with no ratings gets no credits button.
        Assert.Null(Object.FindObjectOfType<CreditsButton>());

        Object.FindObjectOfType<NewIntroMenuActionManager>().clickPaddle();
        Frames(1);

        // The paddle button leads to the level select, not straight into a run.
        Assert.Equal("NewSelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void TrainingAndCreditsButtonsLoadTheirScenes()
    {
        Assert.Equal("Training", SceneAfter(menu => menu.clickTraining()));
        Assert.Equal("Credits", SceneAfter(menu => menu.clickCredits()));
    }

    [Fact]
    public void CreditsButtonStaysOnlyOnceEveryGradeFiveRunIsPassed()
    {
        // Rates eight of the nine grade-five maps and gives a grade-four map gold. The button is
        // still absent, so ratings in other grades do not count.
        LevelMaps five = LevelMaps.l5;
        for (int i = 0; i < 8; i++) five.maps[i].BestScoreRating = ScoreRating.BRONZE;
        LevelMaps.l4.getLevelMapFor(9).BestScoreRating = ScoreRating.GOLD;
        Application.LoadLevel("NewIntro");
        Frames(2);
        Assert.Null(Object.FindObjectOfType<CreditsButton>());

        // Rating the ninth grade-five map, with any medal here silver, is what makes the button
        // stay on the next load.
        five.maps[8].BestScoreRating = ScoreRating.SILVER;
        Application.LoadLevel("NewIntro");
        Frames(2);
        Assert.NotNull(Object.FindObjectOfType<CreditsButton>());
    }
}

// The level select of the NewSelectLevel scene. Its panels are prefabs, which are missing:
// the stand-in logs the ArgumentException of Instantiate where the game loads one.
public class LevelSelectTests : EngineTest
{
    public LevelSelectTests()
    {
        OnScene("NewSelectLevel", LevelSelectScene);
    }

    /// <summary>
    /// Shared with LaunchRunTests. It builds the canvas, the screen, its UI and the run buttons the
    /// level-select scripts look up.
    /// </summary>
    internal static void LevelSelectScene()
    {
        Make<TagLevelSelectCanvas>("LevelSelectCanvas");
        Make<SelectLevelScreen>();
        Make<SelectLevelScreenUi>();
        Make<RunSelectPanelUiElement>("RunButtons");
    }

    /// <summary>
    /// Goes through ScreenLoader as the menu does. The two frames let the scene load and its Start
    /// methods run.
    /// </summary>
    internal static void LoadLevelSelect()
    {
        ScreenLoader.getInstance().loadPaddleMenu();
        Frames(2);
    }

    [Fact]
    public void ScreenOpensOnTheSavedGradeAndSavesTheGradeChosen()
    {
        LevelLauncher.selectedGrade = Grade.THREE;
        LoadLevelSelect();
        // The screen reads the saved grade at load and fills levelMaps for it.
        Assert.Equal(Grade.THREE, LevelLauncher.levelMaps.Grade);

        Object.FindObjectOfType<SelectLevelScreenUi>().selectGrade2();

        Assert.Equal(Grade.TWO, LevelLauncher.selectedGrade);
        Assert.Equal(Grade.TWO, LevelLauncher.levelMaps.Grade);
        // Grade two's table holds nine runs.
        Assert.Equal(9, LevelLauncher.levelMaps.maps.Count);
    }

    [Fact]
    public void GradeStepsAndSwipesStopAtGradesOneAndFive()
    {
        // Adds a swipe area and a RunSelectPanel with a RectTransform for this test only. The
        // swipe manager needs these on top of the shared builder.
        OnScene("NewSelectLevel", () =>
        {
            Make<SelectLevelSwipeManager>("SwipeArea");
            Make<TagUiPanel>("RunSelectPanel").gameObject.AddComponent<RectTransform>();
        });
        // Saves a grade, reloads the level select, applies one step and returns the grade saved
        // afterwards.
        Grade After(Grade saved, Action<SelectLevelScreenUi> step)
        {
            LevelLauncher.selectedGrade = saved;
            LoadLevelSelect();
            step(Object.FindObjectOfType<SelectLevelScreenUi>());
            return LevelLauncher.selectedGrade;
        }
        // Feeds a single touch with a horizontal delta, then calls mouseDown before drag, as a
        // real press would arrive.
        void Swipe(float dx)
        {
            var swipe = Object.FindObjectOfType<SelectLevelSwipeManager>();
            Input.touches = new[] { new Touch { position = new Vector2(540, 900), deltaPosition = new Vector2(dx, 0) } };
            swipe.mouseDown();
            swipe.drag();
        }

        Assert.Equal(Grade.FOUR, After(Grade.THREE, ui => ui.selectNextGrade()));
        // Stepping up from FIVE or down from ONE leaves the grade where it was.
        Assert.Equal(Grade.FIVE, After(Grade.FIVE, ui => ui.selectNextGrade()));
        Assert.Equal(Grade.TWO, After(Grade.THREE, ui => ui.selectPreviousGrade()));
        Assert.Equal(Grade.ONE, After(Grade.ONE, ui => ui.selectPreviousGrade()));
        // A leftward drag of 40 moves to the next grade, and a rightward one to the previous. A
        // drag of 20 changes nothing, so the swipe threshold lies between 20 and 40.
        Assert.Equal(Grade.FIVE, After(Grade.FOUR, ui => Swipe(-40)));
        Assert.Equal(Grade.ONE, After(Grade.TWO, ui => Swipe(40)));
        Assert.Equal(Grade.TWO, After(Grade.TWO, ui => Swipe(20)));
    }

    [Fact]
    public void SmallRaceFreeModeAndHomeLeadToTheirScreens()
    {
        LevelLauncher.selectedGrade = Grade.FOUR;
        LoadLevelSelect();
        // Clearing levelMaps proves that clickSmallRace rebuilds it from selectedGrade, here grade
        // four.
        LevelLauncher.levelMaps = null;
        Object.FindObjectOfType<SelectLevelScreenUi>().clickSmallRace();
        Assert.Equal(Grade.FOUR, LevelLauncher.levelMaps.Grade);

        Object.FindObjectOfType<RunSelectPanelUiElement>().clickFreeModeRun();
        Frames(1);
        Assert.Equal("ChallengesMenu", Application.loadedLevelName);

        // From ChallengesMenu the main-menu button returns to the level select, not to NewIntro.
        Make<GoToMainMenuButton>().clickOnLoadMainMenuButton();
        Frames(1);
        Assert.Equal("NewSelectLevel", Application.loadedLevelName);
        // One more frame lets the reloaded level select start before its home button is clicked.
        Frames(1);
        Object.FindObjectOfType<SelectLevelScreenUi>().clickHomeButton();
        Frames(1);
        Assert.Equal("NewIntro", Application.loadedLevelName);
    }

    [Fact]
    public void BoatPanelOpensOnceWhenAskedBeforeTheSceneLoads()
    {
        // Asks for the boat view before the scene exists. Each panel load ends in a logged
        // ArgumentException whose trace names the show method, so the log reveals which panel
        // opened.
        ScreenLoader.getInstance().loadPaddleMenuToSelectBoatView();
        string log = Errors(() => Frames(2));
        Assert.Contains("showSelectYakPanel", log);
        Assert.DoesNotContain("showLevelSelectPanel", log);

        // A plain load after that opens the level select again, so the boat request is used only
        // once.
        log = Errors(LoadLevelSelect);
        Assert.Contains("showLevelSelectPanel", log);
        Assert.DoesNotContain("showSelectYakPanel", log);
    }

    // Children are made before their parent: EngineTest's clean-up visits objects in the order made.
    private static LevelMapUiElement RunElement(int mapNumber)
    {
        // Made before the element so that clean-up order holds. Each text starts at "-", and the
        // Image is what Shown reads as locked.
        Component[] parts = { Make<LevelSelect.ResultName>(), Make<LevelSelect.ResultRecord>(), Make<SelectRunLockedUiElement>() };
        parts[0].gameObject.AddComponent<Text>().text = "-";
        parts[1].gameObject.AddComponent<Text>().text = "-";
        parts[2].gameObject.AddComponent<Image>();
        LevelMapUiElement element = Make<LevelMapUiElement>("Run" + mapNumber);
        element.MapNumber = mapNumber;
        // Parenting lets refreshData and Shown find the parts with GetComponentInChildren.
        foreach (Component part in parts) part.transform.SetParent(element.transform);
        return element;
    }

    /// <summary>
    /// Reads the holder text, the time text and whether the lock image is enabled.
    /// </summary>
    private static (string holder, string time, bool locked) Shown(LevelMapUiElement element)
    {
        return (element.GetComponentInChildren<LevelSelect.ResultName>().value,
            element.GetComponentInChildren<LevelSelect.ResultRecord>().value,
            element.GetComponentInChildren<Image>().enabled);
    }

    [Fact]
    public void EachRunShowsItsLockBestTimeAndHolder()
    {
        // Run 2 gets a record and a holder but stays unplayable. Run 3 gets only a time and is
        // made playable. Run 1 keeps no record.
        LevelMap second = LevelMaps.l2.getLevelMapFor(2);
        second.BestTime = 75.5f;
        second.BestTimeHolder = "Mere";
        LevelMaps.l2.getLevelMapFor(3).BestTime = 9.07f;
        LevelMaps.l2.getLevelMapFor(3).LevelPlayable = true;
        LevelLauncher.levelMaps = LevelMaps.l2;
        LevelMapUiElement first = RunElement(1), run2 = RunElement(2), run3 = RunElement(3);

        foreach (LevelMapUiElement element in new[] { first, run2, run3 }) element.refreshData();

        // Runs without a record keep "-". Only the playable run 3 hides its lock. 75.5 s shows as
        // 01:15.50 and 9.07 s as 09.07, with no minutes under sixty seconds.
        Assert.Equal(("-", "-", true), Shown(first));
        Assert.Equal(("Mere", "01:15.50", true), Shown(run2));
        Assert.Equal(("-", "09.07", false), Shown(run3));
    }

    [Fact]
    public void MapPassedWithAMedalUnlocksTheNextOne()
    {
        // A new player's second grade-one map starts unplayable.
        LevelLauncher.setLevelMap(LevelMaps.l1.getLevelMapFor(1));
        Assert.False(LevelMaps.l1.getLevelMapFor(2).LevelPlayable);

        // Unlocks the map after the one set through setLevelMap, here map 2.
        LevelLauncher.unlockNextLevel();

        Assert.True(LevelMaps.l1.getLevelMapFor(2).LevelPlayable);
    }
}

// Choosing a run, its confirm panel, and launching it through ConfirmShortRun to River01.
public class LaunchRunTests : EngineTest
{
    /// <summary>
    /// Registers the shared level-select builder, and a ConfirmShortRun scene whose only component
    /// loads the river at once.
    /// </summary>
    public LaunchRunTests()
    {
        OnScene("NewSelectLevel", LevelSelectTests.LevelSelectScene);
        OnScene("ConfirmShortRun", () => Make<ImmediatelyLoadRiverRunFunction>());
    }

    /// <summary>
    /// Compares grade, access, seed, theme and run mode of the Level singleton in one tuple, so a
    /// failure shows all five.
    /// </summary>
    private static void AssertLevel(Grade grade, int access, int seed, LocationTheme theme, RunMode mode)
    {
        Level level = Level.getInstance();
        Assert.Equal((grade, access, seed, theme, mode), (level.grade, level.access, level.Seed, level.locationTheme, level.RunMode));
    }

    [Fact]
    public void ChosenRunIsSetUpAndLaunchedThroughTheConfirmScene()
    {
        // Makes grade two's run 3 playable so clickRun does not refuse it.
        LevelMaps.l2.getLevelMapFor(3).LevelPlayable = true;
        LevelSelectTests.LoadLevelSelect();
        Object.FindObjectOfType<SelectLevelScreenUi>().selectGrade2();

        // The confirm panel is a prefab: the click sets the run up, then Instantiate finds no panel.
        Assert.Throws<ArgumentException>(() => Object.FindObjectOfType<RunSelectPanelUiElement>().clickRun(3));
        // The click had set the level up before Instantiate threw: grade two, access 3, seed 768,
        // theme L2, small race, 26 blocks.
        AssertLevel(Grade.TWO, 3, 768, LocationTheme.L2, RunMode.RACE_SMALL);
        Assert.Equal(26, Level.LevelMap.BlocksInLevel);

        SelectLevelScreen.launchGameViaPergatory();   // the confirm panel's button
        // The first frame shows ConfirmShortRun. The next shows River01, loaded by
        // ImmediatelyLoadRiverRunFunction.
        Frames(1);
        Assert.Equal("ConfirmShortRun", Application.loadedLevelName);
        Frames(1);
        Assert.Equal("River01", Application.loadedLevelName);
    }

    [Fact]
    public void NewPlayerCanPlayOnlyTheFirstRunAndALockedRunIsRefused()
    {
        LevelSelectTests.LoadLevelSelect();
        RunSelectPanelUiElement runs = Object.FindObjectOfType<RunSelectPanelUiElement>();

        // Run 2 is locked for a new player, so the click selects no map and loads nothing.
        runs.clickRun(2);
        Frames(1);
        Assert.Null(LevelLauncher.levelMap);
        Assert.Equal("NewSelectLevel", Application.loadedLevelName);

        // Run 1 is playable: the click sets it up, as a scripted run, before the confirm panel's
        // Instantiate throws.
        Assert.Throws<ArgumentException>(() => runs.clickRun(1));
        AssertLevel(Grade.ONE, 1, 256, LocationTheme.L1, RunMode.SCRIPTED);
    }

    [Fact]
    public void ConfirmPanelShowsTheMedalScoresOfTheChosenRun()
    {
        // Builds a Text with a confirm-info component that shows the score needed for one rating.
        Text Info(ScoreRating rating)
        {
            Text text = Make<Text>(rating.ToString());
            Add<ShortRunChallengeConfirmInfoTextUi>(text).displayForScore = rating;
            return text;
        }
        Text none = Info(ScoreRating.BRONZE);
        Frames(1);
        // With no map chosen the text stays empty.
        Assert.Equal("", none.text);

        LevelLauncher.levelMap = LevelMaps.l3.getLevelMapFor(4);
        Text bronze = Info(ScoreRating.BRONZE), silver = Info(ScoreRating.SILVER), gold = Info(ScoreRating.GOLD);
        Frames(1);

        // Grade three, map 4 needs 5250, 7250 and 8750 points for bronze, silver and gold.
        Assert.Equal(("5250", "7250", "8750"), (bronze.text, silver.text, gold.text));
    }

    [Fact]
    public void NextLevelFollowsTheGradeAndMovesOnAfterAccessNine()
    {
        LevelLauncher.levelMaps = LevelMaps.l1;
        LevelLauncher.levelMap = LevelMaps.l1.getLevelMapFor(4);
        // From access 4 in grade one the next launch is access 5 with seed 1280, still a small
        // race.
        LevelLauncher.launchNextLevel();
        AssertLevel(Grade.ONE, 5, 1280, LocationTheme.L1, RunMode.RACE_SMALL);

        // After access 9 the launch moves on to grade two, access 1, and also updates the saved
        // grade and levelMaps.
        LevelLauncher.levelMap = LevelMaps.l1.getLevelMapFor(9);
        LevelLauncher.launchNextLevel();
        Frames(1);

        AssertLevel(Grade.TWO, 1, 256, LocationTheme.L2, RunMode.RACE_SMALL);
        Assert.Equal(Grade.TWO, LevelLauncher.selectedGrade);
        Assert.Equal(Grade.TWO, LevelLauncher.levelMaps.Grade);
        Assert.Equal("River01", NextScene());
    }

    /// <summary>
    /// Waits one frame for a pending scene load, then returns the loaded scene's name.
    /// </summary>
    private static string NextScene()
    {
        Frames(1);
        return Application.loadedLevelName;
    }

    [Fact]
    public void GradeSixAccessOneIsLaunchedAsARace()
    {
        LevelLauncher.setLevelMap(LevelMaps.l1.getLevelMapFor(1));

        // Launches grade six, access one through the confirm scene, whatever map was set before.
        LevelLauncher.launchG6A1();
        Frames(1);

        Assert.Equal("ConfirmShortRun", Application.loadedLevelName);
        Assert.Equal((Grade.SIX, 1), (LevelLauncher.levelMaps.Grade, LevelLauncher.levelMap.AccessId));
        Level level = Level.getInstance();
        Assert.Equal((Grade.SIX, 1, LocationTheme.L6, RunMode.RACE_SMALL), (level.grade, level.access, level.locationTheme, level.RunMode));
    }

    [Fact]
    public void LaunchGameReplaysTheLevelSeedAndLoadsTheRiver()
    {
        LevelLauncher.setLevelMap(LevelMaps.l2.getLevelMapFor(5));
        // Takes 24 coin-flip draws from RandomHelper as a fingerprint of its random state.
        string Draws()
        {
            string s = "";
            for (int i = 0; i < 24; i++) s += RandomHelper.shallIDoSomething(0.5f) ? "1" : "0";
            return s;
        }
        LevelLauncher.launchGame();
        string first = Draws();
        // Dirties time scale and run-complete to show that launchGame resets them.
        Time.timeScale = 0.3f;
        Level.runComplete = true;

        LevelLauncher.launchGame();

        // Equal draws after the second launch show that launchGame reseeds RandomHelper from the
        // level seed each time.
        Assert.Equal(first, Draws());
        Assert.Equal((1f, false), (Time.timeScale, Level.runComplete));
        Frames(1);
        Assert.Equal("River01", Application.loadedLevelName);
    }
}
