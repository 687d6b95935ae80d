/*
 * Plays scripted runs on River01 to their end and checks the results: score, medal, saved bests,
 * unlocks, the analytics log and the run-over screen's labels and buttons. RunTest.Run drives
 * every run. It launches the game and builds the river's objects, paddles for a set time, feeds
 * star and rapid stats straight into Stats, and then either swims or fires the finish trigger.
 * RunOverScreen rebuilds the menu prefab's objects so that each label and button can be found by
 * type. State kept in LevelLauncher, LevelMaps and the getInstance singletons carries from one run
 * to the next inside a test, and later asserts depend on the runs before them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Menu.RunOver;
using Xunit;

/// <summary>
/// A run on River01 as its scene holds it, played to its end.
/// </summary>
public abstract class RunTest : EngineTest
{
    /// <summary>
    /// Builds the objects a River01 run needs beside the kayaker: score, bonus, stats, the timer
    /// with its Text, the finish collider and the in-game overlay. It returns the kayaker's
    /// controller so the caller can steer it, swim it or use its collider.
    /// </summary>
    protected static CharacterController River()
    {
        CharacterController cc = Kayaker();
        Make<Score>();
        Make<BonusManager>();
        Make<Stats>();
        Add<Timer>(Make<Text>("Timer"));
        Make<EndLevelCollider>();
        Make<TagInGameUiOverlay>();
        return cc;
    }

    /// <summary>
    /// Selects a grade and the level map at the given access number within that grade, so that the
    /// next launch plays that map and its bests are kept there.
    /// </summary>
    protected static void OnMap(Grade grade, int access)
    {
        LevelLauncher.selectedGrade = grade;
        LevelLauncher.setLevelMap(LevelLauncher.getLevelMapsFor(grade).getLevelMapFor(access));
    }

    /// <summary>
    /// Paddles off, collects after the given seconds (few enough hits for no bonus) and, unless
    /// swim, crosses the finish line.
    /// </summary>
    protected static CharacterController Run(float seconds, int stars, int massiveRapids, bool swim = false)
    {
        // Launch first, then one frame before River builds its objects and one after, so they are
        // made in the loaded scene and have a frame to set up before input arrives.
        LevelLauncher.launchGame();
        Frames(1);
        var cc = River();
        Frames(1);
        cc.inputUserHoldingInstruction(Direction.UP);
        Play(seconds);
        Stats stats = Stats.getInstance();
        // Each star both counts in Stats and reports its points, 50 * ScoreMultiplier. The test's
        // totals (5 stars = 500) make that 100 points a star.
        for (int i = 0; i < stars; i++) { stats.increment(Feature.STAR, 1); stats.notifyValueOfFeature(Feature.STAR, 50 * Constants.ScoreMultiplier); }
        // Each massive rapid reports 200 * ScoreMultiplier, which is 400 by the same totals: 2
        // rapids = 800.
        for (int i = 0; i < massiveRapids; i++) { stats.increment(Feature.MASSIVE_RAPID, 1); stats.notifyValueOfFeature(Feature.MASSIVE_RAPID, 200 * Constants.ScoreMultiplier); }
        // A finish is simulated by sending OnTriggerEnter2D to the EndLevelCollider with the
        // kayaker's own Collider2D, as a physics contact would.
        if (swim) cc.swim();
        else UnityEngine.Object.FindObjectOfType<EndLevelCollider>().SendMessage("OnTriggerEnter2D", cc.GetComponent<Collider2D>());
        return cc;
    }
}

/// <summary>
/// Checks what a run's end keeps and awards: gold at the finish, a slow run, a swim and a free run.
/// </summary>
public class RunEndTests : RunTest
{
    [Fact]
    public void GoldRunAtTheFinishLineIsScoredKeptAndRewarded()
    {
        OnMap(Grade.ONE, 2);
        // Printed captures the run's console output, so the analytics event and the menu
        // instantiation can be checked as text.
        string log = Printed(() => Run(10f, 5, 2));

        // 5 stars 500 + 2 rapids 800 + time (25 - 11 s) * 2 / 2 * 50 = 700.
        Assert.Equal(2000, Score.getInstance().score);
        Assert.Equal(ScoreRating.GOLD, RunManager.getInstance().getScoreRating());
        LevelMap map = LevelLauncher.levelMap;
        Assert.Equal(ScoreRating.GOLD, map.BestScoreRating);
        Assert.Equal(2000, map.BestScore);
        Assert.InRange(map.BestTime.Value, 9.99f, 10.02f);
        // Gold on access 2 makes access 3 of grade one playable.
        Assert.True(LevelMaps.l1.getLevelMapFor(3).LevelPlayable);
        Assert.Equal(2000, GradeHighScore.getInstance().getHighScore(Grade.ONE));
        Stats stats = Stats.getInstance();
        Assert.Equal(2000, stats.AllTimePoints);
        Assert.InRange(stats.AllTimeRunning, 9.99f, 10.02f);
        Assert.Equal(1, stats.allTimeRunsComplete.Value);
        Assert.Contains("Analytics.CustomEvent RunOver {Grade=ONE, Access=2", log);
        Assert.Contains("BestMedal=GOLD, isSwim=False", log);
        Assert.Contains("at RunOverMenu.instantiate()", log); // the menu prefab asked for
        // The finished run slows time to 0.3, and a new run restores it to 1.
        Assert.Equal(0.3f, Time.timeScale);

        // The line crossed again counts nothing twice. Run Again: a new River01 starts afresh.
        UnityEngine.Object.FindObjectOfType<EndLevelCollider>().SendMessage("OnTriggerEnter2D", UnityEngine.Object.FindObjectOfType<CircleCollider2D>());
        Assert.Equal(1, stats.allTimeRunsComplete.Value);
        LevelLauncher.launchGame();
        Frames(1);
        River();
        Frames(1);
        Assert.False(RunManager.getInstance().RunComplete);
        Assert.Equal(1f, Time.timeScale);
        // A fresh run starts its score from 0, so 30 points give exactly 30.
        Score.increaseScore(30);
        Assert.Equal(30, Score.getInstance().score);
    }

    [Fact]
    public void RunWithoutAMedalOrASwimKeepsNoMedalAndUnlocksNothing()
    {
        // A gold already held is not lowered by a slow run without a medal, nor the high score.
        OnMap(Grade.ONE, 2);
        // The first run sets the grade high score and all-time points to 2000. The second run, on
        // access 3, must leave both as they are.
        Run(10f, 5, 2);
        OnMap(Grade.ONE, 3);
        Run(40f, 0, 0); // (25 - 40) * 2 / 5 * 50 = -300
        Assert.Equal(ScoreRating.NONE, RunManager.getInstance().getScoreRating());
        Assert.Equal(ScoreRating.NONE, LevelLauncher.levelMap.BestScoreRating);
        Assert.InRange(LevelLauncher.levelMap.BestTime.Value, 39.9f, 40.1f);
        // With no medal on access 3, access 4 stays locked.
        Assert.False(LevelMaps.l1.getLevelMapFor(4).LevelPlayable);
        Assert.Equal(2000, GradeHighScore.getInstance().getHighScore(Grade.ONE));
        Assert.Equal(2000, Stats.getInstance().AllTimePoints);

        // A swim ends the run 5 s later, as a DnF: time points -9999 and no time kept.
        OnMap(Grade.ONE, 4);
        string log = Printed(() => Run(3f, 5, 0, swim: true));
        Assert.False(RunManager.getInstance().RunComplete);
        // The swim ends the run only after the delay, so the output of those 5.1 s is added to the
        // log to catch the RunOver event.
        log += Printed(() => Play(5.1f));
        Assert.True(RunManager.getInstance().RunComplete);
        // The clock stops with the run, and a star after it counts nothing.
        Text clock = UnityEngine.Object.FindObjectOfType<Timer>().GetComponent<Text>();
        string shown = clock.text;
        int stars = Stats.getInstance().allTimeStars.Value;
        // A star made and triggered after the run, followed by a second of play, runs inside
        // Errors.
        Errors(() => { Make<Star>().SendMessage("OnTriggerEnter2D", UnityEngine.Object.FindObjectOfType<CircleCollider2D>()); Play(1f); });
        Assert.Equal(shown, clock.text);
        Assert.Equal(stars, Stats.getInstance().allTimeStars.Value);
        // 5 stars give 500, and the DnF time points are -9999.
        Assert.Equal(500 - 9999, Score.getInstance().score);
        Assert.Null(LevelLauncher.levelMap.BestTime);
        Assert.Equal(2000, Stats.getInstance().AllTimePoints);
        // Three runs so far in this test: the gold, the slow run and the swim. The swim counts as
        // complete.
        Assert.Equal(3, Stats.getInstance().allTimeRunsComplete.Value);
        Assert.Contains("BestMedal=NONE, isSwim=True", log);
    }

    [Fact]
    public void FreeRunKeepsNothingOnTheMapLastChosen()
    {
        OnMap(Grade.ONE, 2);
        // The free run is set after OnMap, so access 2 stays the chosen map while its bests go
        // untouched.
        Level.getInstance().resetForFreeRunMode();
        LevelLauncher.launchGame();
        Frames(1);
        CharacterController cc = River();
        Frames(1);
        Stats.getInstance().increment(Feature.DOWN_GATE, 1);
        // A single 12000-point gate lifts the score far above a gold, so the checks show that free
        // mode, not the score, keeps the medal away.
        Stats.getInstance().notifyValueOfFeature(Feature.DOWN_GATE, 12000);
        cc.swim();
        Play(5.1f);
        Assert.Equal(12000 - 9999, Score.getInstance().score); // above gold on that map
        Assert.Equal(ScoreRating.NONE, RunManager.getInstance().getScoreRating());
        Assert.Equal((ScoreRating.NONE, 0), (LevelLauncher.levelMap.BestScoreRating, LevelLauncher.levelMap.BestScore));
        // 12000 - 9999 = 2001 still reaches the grade high score, even though the map keeps
        // nothing.
        Assert.Equal(2001, GradeHighScore.getInstance().getHighScore(Grade.ONE));
    }
}

/// <summary>
/// Checks the run-over screen after a run: its labels, medal stars, player-level award and the
/// scenes its buttons load.
/// </summary>
public class RunOverScreenTests : RunTest
{
    /// <summary>
    /// The RunOverMenu prefab's objects, as Instantiate would make them after the run.
    /// </summary>
    static RunOverMenu RunOverScreen()
    {
        var menu = Make<RunOverMenu>("RunOverMenu");
        // Child makes a GameObject named after T under the given parent, or under the menu if none
        // is given, and returns the added component.
        T Child<T>(Component parent = null) where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.SetParent((parent ?? menu).transform);
            return go.AddComponent<T>();
        }
        // Label puts T on the same object as a Text child, so TextOf<T> can read that Text.
        T Label<T>() where T : Component { return Add<T>(Child<Text>()); }
        Label<TimeValue>(); Label<TimePoints>(); Label<StarsValue>(); Label<RapidsPoints>(); Label<TotalPoints>();
        Label<RunOverAchievedChallengesText>(); Label<InsufficientPointsForNextLevelLabel>(); Label<PlayerLevelLabel>();
        // Three medal stars numbered 1 to 3. The screen keeps as many as the medal earns.
        for (int i = 1; i <= 3; i++) Add<TagRunOverAchievedStatsStar>(Child<Image>()).number = i;
        Child<PlayerLevelController>();
        Add<PlayerLevelSlider>(Child<Slider>());
        Add<PlayerLevelHistoricSlider>(Child<Slider>());
        var next = Add<NextLevel>(Child<Button>());
        // The lock image sits under the Next button, so it belongs to that button's object tree.
        Add<TagRunOverRiverLocked>(Child<Image>(next));
        Add<RunAgain>(Child<Button>());
        Add<Menu.RunOver.LevelSelect>(Child<Button>());
        Add<ViewCredits>(Child<Button>());
        Add<BoatUnlocked>(Child<Button>());
        return menu;
    }

    static string TextOf<T>() where T : Component
    {
        // Reads the Text on the first object found with T, which Label placed on the same object.
        return UnityEngine.Object.FindObjectOfType<T>().GetComponent<Text>().text;
    }

    [Fact]
    public void GoldRunShowsItsResultAwardsTheLevelAndGoesOn()
    {
        // 7000 points already on level 1, whose bar holds 8000 (7000 + 1000 fills it).
        PlayerLevel.PlayerLevelPoints = 7000;
        OnMap(Grade.ONE, 2);
        Run(10f, 5, 2);
        RunOverMenu menu = RunOverScreen();
        Frames(1);

        Assert.Null(UnityEngine.Object.FindObjectOfType<TagInGameUiOverlay>());
        Assert.Equal("10.00", TextOf<TimeValue>());
        Assert.Equal("700", TextOf<TimePoints>());
        Assert.Equal("5", TextOf<StarsValue>());
        Assert.Equal("800", TextOf<RapidsPoints>());
        Assert.Equal("2000", TextOf<TotalPoints>());
        Assert.Contains("Your score: 2000\nMassive Rapids: 2\nStars: 5", TextOf<RunOverAchievedChallengesText>());
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<TagRunOverAchievedStatsStar>().Length);
        Assert.False(UnityEngine.Object.FindObjectOfType<TagRunOverRiverLocked>().GetComponent<Image>().enabled);
        Assert.Equal("", TextOf<InsufficientPointsForNextLevelLabel>());
        Assert.Null(UnityEngine.Object.FindObjectOfType<BoatUnlocked>());
        Assert.Null(UnityEngine.Object.FindObjectOfType<ViewCredits>());

        // After 1 s (at the slowed time) the 2000 points go on the 7000 of 8000: level 2 and its
        // reward, given once, then the buttons fly in.
        Play(8f);
        Assert.Equal(2, PlayerLevel.PlayerOnLevel);
        Assert.Equal(1000, PlayerLevel.PlayerLevelPoints);
        // Level 2's reward raises rolling ability to 1.3, compared to 3 decimal places.
        Assert.Equal(1.3f, PlayerStats.getInstance().RollingAbility, 3);
        Assert.Equal("SKILL LEVEL 2 / Rolling improved!", TextOf<PlayerLevelLabel>());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<Menu.RunOver.LevelSelect>().GetComponent<FlyOnDelayRectTransformUi>());

        menu.clickNextLevel();
        Frames(1);
        Assert.Equal("ConfirmShortRun", Application.loadedLevelName);
        Assert.Equal(3, Level.getInstance().access);
        // Next loads access 3, and its seed is 3 * 256.
        Assert.Equal(3 * 256, Level.getInstance().Seed);
    }

    [Fact]
    public void AnAwardOverTwoLevelsFillsEachLevelsOwnBar()
    {
        PlayerLevel.PlayerLevelPoints = 7000;
        OnMap(Grade.ONE, 2);
        Run(10f, 0, 0);
        Stats.getInstance().increment(Feature.DOWN_GATE, 1);
        // 10000 gate points plus 700 time points (0 stars, 0 rapids) make the 10700 carried over
        // two levels.
        Stats.getInstance().notifyValueOfFeature(Feature.DOWN_GATE, 10000);
        RunOverScreen();
        Play(10f);
        // 7000 + 10700 points: 1000 fill level 1's 8000, 9000 level 2's, and 700 stay on level 3's.
        Assert.Equal((3, 700), (PlayerLevel.PlayerOnLevel, PlayerLevel.PlayerLevelPoints));
        // The bar shows only the points on the current level, 700, not the total.
        Assert.Equal(700, UnityEngine.Object.FindObjectOfType<PlayerLevelSlider>().GetComponent<Slider>().value);
        Assert.StartsWith("SKILL LEVEL 3 / ", TextOf<PlayerLevelLabel>());
    }

    [Fact]
    public void SwimShowsDnFAndALockedNextRunThatDoesNotLaunch()
    {
        // 1050 points, which a negative score would lower if it were applied.
        PlayerLevel.PlayerLevelPoints = 1050;
        OnMap(Grade.ONE, 2);
        Run(3f, 0, 0, swim: true);
        Play(5.1f);
        RunOverMenu menu = RunOverScreen();
        Play(5f);

        Assert.Equal("DnF", TextOf<TimeValue>());
        Assert.Equal("-9999", TextOf<TimePoints>());
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<TagRunOverAchievedStatsStar>());
        Assert.True(UnityEngine.Object.FindObjectOfType<TagRunOverRiverLocked>().GetComponent<Image>().enabled);
        Assert.Equal("LOCKED", TextOf<InsufficientPointsForNextLevelLabel>());
        // The swim's negative score takes nothing off the level or its bar.
        Assert.Equal(1050, PlayerLevel.PlayerLevelPoints);
        Assert.Equal(1050, UnityEngine.Object.FindObjectOfType<PlayerLevelSlider>().GetComponent<Slider>().value);

        // Clicking Next while locked loads nothing. It clears the label, and River01 stays on
        // access 2.
        menu.clickNextLevel();
        Frames(1);
        Assert.Equal("", TextOf<InsufficientPointsForNextLevelLabel>());
        Assert.Equal("River01", Application.loadedLevelName);
        Assert.Equal(2, Level.getInstance().access);

        menu.clickRunAgain();
        Frames(1);
        Assert.Equal("ConfirmShortRun", Application.loadedLevelName);
        menu.clickLevelSelect();
        Frames(1);
        Assert.Equal("NewSelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void StarsPerMedalAndTheBoatAndCreditsButtons()
    {
        OnMap(Grade.ONE, 2);
        // 4 stars give 800 and the time 700, so 1500 with one rapid; with none, 1100 earns bronze
        // and one star numbered 1.
        Run(10f, 4, 0); // 1100: bronze
        RunOverScreen();
        Frames(1);
        Assert.Equal(1, UnityEngine.Object.FindObjectOfType<TagRunOverAchievedStatsStar>().number);
        Run(10f, 4, 1); // 1500: silver
        RunOverScreen();
        Frames(1);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<TagRunOverAchievedStatsStar>().Length);

        // The run that completes the grade's golds: the boat button replaces Next and Again.
        for (int access = 1; access <= 9; access++)
            if (access != 5) LevelMaps.l1.getLevelMapFor(access).BestScoreRating = ScoreRating.GOLD;
        OnMap(Grade.ONE, 5);
        Run(10f, 5, 2);
        RunOverMenu menu = RunOverScreen();
        Frames(1);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<BoatUnlocked>());
        Assert.Null(UnityEngine.Object.FindObjectOfType<NextLevel>());
        Assert.Null(UnityEngine.Object.FindObjectOfType<RunAgain>());
        Assert.Equal(KayakType.One_Waka, UnlockedBoatManager.kayakUnlocked);
        menu.clickGotoUnlockedBoatPage();
        Frames(1);
        Assert.Equal("UnlockedBoat", Application.loadedLevelName);
        // A second gold run on the completed grade must not unlock the boat again.
        Run(10f, 5, 2); // won once only
        Assert.False(Constants.boatUnlockedInRun);

        // Access 9 of grade FIVE passed, with every other run of the grade: credits replace Next.
        for (int access = 1; access <= 8; access++) LevelMaps.l5.getLevelMapFor(access).BestScoreRating = ScoreRating.BRONZE;
        OnMap(Grade.FIVE, 9);
        Run(10f, 5, 2);
        menu = RunOverScreen();
        Frames(1);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<ViewCredits>());
        Assert.Null(UnityEngine.Object.FindObjectOfType<NextLevel>());
        menu.clickedViewCredits();
        Frames(1);
        Assert.Equal("Credits", Application.loadedLevelName);
    }
}
