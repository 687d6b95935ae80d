/*
 * Exercises kayak selection, player stats screens, settings, music and sound effects, in-game
 * messages, world effects and maintenance scripts through the EngineTest harness. Each test builds
 * the components it needs with Make, Add and the Child helper, advances the engine with Frames or
 * Play, and then reads back UI text, colours, audio state, PlayerPrefs or the LevelMaps records.
 * Tests that change scenes register the objects a scene should contain with OnScene before the
 * load is triggered, so the load finds them. Several tests expect an ArgumentException or capture
 * the log with Printed, then assert on state that was set before that point. Singletons such as
 * Stats, PlayerStats, Jukebox and LevelMaps are read and written directly, so each test relies on
 * starting from their defaults.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Kayaks, player stats, settings, sound, in-game messages, world effects and maintenance.
/// </summary>
public class BoatsStatsSettingsSoundAndWorldTests : EngineTest
{
    /// <summary>
    /// Creates a new GameObject carrying T and parents it to the given component's transform, so
    /// GetComponentInChildren on the parent finds it; the object is named after the type unless a
    /// name is given.
    /// </summary>
    static T Child<T>(Component parent, string name = null) where T : Component
    {
        var c = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
        c.transform.SetParent(parent.transform);
        return c;
    }

    /// <summary>
    /// Reads the Text on the same object as c; the Select(Text) calls below use it as a method
    /// group to turn a list of labels into their strings.
    /// </summary>
    static string Text(Component c) { return c.GetComponent<Text>().text; }

    /// <summary>
    /// Marks every run of grade g as gold; the kayak tests use it because a boat of a grade is
    /// selectable only once every run of that grade is gold.
    /// </summary>
    static void AllGold(Grade g)
    {
        foreach (LevelMap m in LevelMaps.getMapsFor(g).maps) m.BestScoreRating = ScoreRating.GOLD;
    }

    // A boat of the SelectYakPanel: button and image, the lock overlay with its label.
    static KayakUiElement Boat(KayakType type)
    {
        var boat = Add<KayakUiElement>(Make<Image>(type.ToString()));
        boat.kayakType = type;
        Add<Button>(boat);
        // The lock overlay is an Image named Lock under the boat, carrying KayakUiLocked and a
        // Text child; the locked test reads that Text through two GetComponentInChildren calls, so
        // this nesting must stay as built.
        Child<Text>(Add<KayakUiLocked>(Child<Image>(boat, "Lock")));
        return boat;
    }

    static Camera MainCamera()
    {
        // Tags the camera MainCamera so lookups by that tag, as Camera.main does, find it; the
        // world-effect tests read its backgroundColor.
        var cam = Make<Camera>();
        cam.gameObject.tag = "MainCamera";
        return cam;
    }

    // ---- 12. Kayaks ----

    [Fact]
    public void ChoosingABoatPutsItInUseAndDescribesIt()
    {
        var name = Add<KayakNameTextField>(Make<Text>());
        var description = Add<KayakDescriptionTextField>(Make<Text>());
        // With every grade-one run gold both boats are selectable; after one frame the name field
        // shows the boat already in use, Mad, and that boat is tinted with its colour.
        AllGold(Grade.ONE);
        KayakUiElement mad = Boat(KayakType.DissStick_SuperBad), creeker = Boat(KayakType.One_Waka);
        Frames(1);
        Assert.Equal("Mad", Text(name));
        Assert.Equal(Kayak.SuperBad.BoatColour, mad.GetComponent<Image>().color);

        // Clicking the other boat makes it the boat in use, rewrites the name and description from
        // its data, and gives it its colour while the previous boat goes back to white.
        creeker.onClick();

        Assert.Equal(KayakType.One_Waka, Kayak.KayakInUse.KayakType);
        Assert.Equal("Mangaho Falls", Text(name));
        Assert.Equal("Speed: 1.1\n\nTurning: 1.7\n\nA stable and bulky kayak. Suitabe for hesitant paddlers.", Text(description));
        Assert.Equal(Kayak.OneBall.BoatColour, creeker.GetComponent<Image>().color);
        Assert.Equal(Color.white, mad.GetComponent<Image>().color);
    }

    [Fact]
    public void ABoatStaysLockedUntilEveryRunOfItsGradeHasGold()
    {
        // Eight gold runs and a silver ninth leave grade two one gold short, so the grade-two boat
        // stays locked, with its button disabled and its lock label naming the grade, while the
        // grade-one boat shows no lock image.
        foreach (LevelMap m in LevelMaps.l2.maps.Take(8)) m.BestScoreRating = ScoreRating.GOLD;
        LevelMaps.l2.getLevelMapFor(9).BestScoreRating = ScoreRating.SILVER;
        Add<KayakNameTextField>(Make<Text>());
        Add<KayakDescriptionTextField>(Make<Text>());
        KayakUiElement locked = Boat(KayakType.OtherStick), free = Boat(KayakType.DissStick_SuperBad);
        Frames(1);
        Assert.False(locked.GetComponent<Button>().enabled);
        Assert.Equal("GRADE\nTWO", locked.GetComponentInChildren<KayakUiLocked>().GetComponentInChildren<Text>().text);
        Assert.True(free.GetComponent<Button>().enabled);
        Assert.False(free.GetComponentInChildren<KayakUiLocked>().GetComponent<Image>().enabled);

        // Once all nine grade-two runs are gold, a freshly built boat of that grade starts enabled
        // after one frame, with its lock image hidden and an empty lock label.
        AllGold(Grade.TWO);
        KayakUiElement unlocked = Boat(KayakType.OtherStick);
        Frames(1);
        Assert.True(unlocked.GetComponent<Button>().enabled);
        Assert.False(unlocked.GetComponentInChildren<KayakUiLocked>().GetComponent<Image>().enabled);
        Assert.Equal("", unlocked.GetComponentInChildren<KayakUiLocked>().GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void TheUnlockedBoatScreenShowsTheWonBoatAndOpensTheBoatPanel()
    {
        // The screen reads the static kayakUnlocked; the time scale is set to 0 first so the
        // assertions show that the screen sets it back to 1 and puts that boat in use.
        UnlockedBoatManager.kayakUnlocked = KayakType.Two_Waka;
        Time.timeScale = 0f;
        var boatName = Add<Menu.UnlockedBoat.BoatName>(Make<Text>());
        Make<Menu.UnlockedBoat.BoatImage>();
        var button = Make<Menu.UnlockedBoat.GotoBoatSelectionButton>();
        Frames(1);
        Assert.Equal("Kaituna Spin", Text(boatName));
        Assert.Equal(KayakType.Two_Waka, Kayak.KayakInUse.KayakType);
        Assert.Equal(1f, Time.timeScale);
        // After two seconds the boat is loaded, up to its prefab Prefabs/Kayaker/Kayak02.
        string log = Printed(() => Play(2.1f));
        // The loader object exists even though its Start logs an ArgumentException, so both the
        // object and the logged failure are checked.
        Assert.NotNull(Object.FindObjectOfType<KayakRuntimeLoader>());
        Assert.Contains("ArgumentException", log);
        Assert.Contains("KayakRuntimeLoader.Start", log);

        // The level-select scene is given its canvas and screen objects before the button is
        // pressed, so the load in the following frames finds them.
        OnScene("NewSelectLevel", () =>
        {
            Make<TagLevelSelectCanvas>();
            Make<SelectLevelScreen>();
            Make<SelectLevelScreenUi>();
        });
        // Pressing the button loads NewSelectLevel; after the load the static
        // displayBoatSelectPanelOnLoad is false and LevelLauncher.levelMaps is null.
        button.onClick();
        log = Printed(() => Frames(2));
        Assert.Equal("NewSelectLevel", Application.loadedLevelName);
        Assert.False(SelectLevelScreen.displayBoatSelectPanelOnLoad);
        // The boat panel (prefab SelectYakPanel) is asked for instead of the run list.
        Assert.Contains("showSelectYakPanel", log);
        Assert.Null(LevelLauncher.levelMaps);
    }

    // ---- 13. Player stats ----

    [Fact]
    public void StatsScreensShowTheSavedRecords()
    {
        // The records are written straight into the Stats and GradeHighScore singletons; a
        // grade-three, access-one run is set up so LevelScoreStats has a level to name and a high
        // score to read.
        Stats stats = Stats.getInstance();
        stats.AllTimePoints = 12345;
        stats.AllTimeRunning = 75.5f;
        stats.allTimeRunsComplete.Value = 7;
        stats.allTimeStars.Value = 42;
        Level.getInstance().setupForRun(Grade.THREE, 1);
        GradeHighScore.getInstance().notifyOfScore(Grade.THREE, 8750);
        var texts = new Component[]
        {
            Add<StatsUi.TotalPoints>(Make<Text>()), Add<StatsUi.TimePlaying>(Make<Text>()),
            Add<StatsUi.RunsCompleted>(Make<Text>()), Add<StatsUi.StarsCollected>(Make<Text>()),
            Add<StatsUi.PlayerLevelUi>(Make<Text>()), Add<LevelScoreStats.Score>(Make<Text>()),
            Add<LevelScoreStats.Title>(Make<Text>()), Add<NumberOfRupeesUiElement>(Make<Text>()),
        };
        ((StatsUi.PlayerLevelUi)texts[4]).prefix = "LEVEL";
        Frames(1);
        // Worked values: 12345 points shows as 12,345; 75.5 seconds shows as 01:15.50, one minute
        // and 15.5 seconds; the level label is the prefix, a newline and 1; the grade-three high
        // score 8750 shows as 8,750; the rupee count is 0.
        Assert.Equal(new[] { "12,345", "01:15.50", "7", "42", "LEVEL\n1", "8,750", "Candysludge Creek", "0" },
            texts.Select(Text).ToArray());
    }

    [Fact]
    public void PaddlerPanelButtonsRaiseLowerWipeAndUnlock()
    {
        var panel = Make<TagUiPanelPaddlerInfoOnLevelSelect>();
        PlayerStats player = PlayerStats.getInstance();
        Assert.Equal(1f, player.Fitness);
        Assert.Equal(1f, player.ProbabilityOfRolling);
        Assert.Equal(1f, player.RollingSpeed);

        // The boss button raises the attributes to their top: the labels read 10 and a rolling
        // speed of 2, an Air made afterwards starts with maxAir 5.5, and the probability of
        // rolling falls from 1 to 0.1.
        panel.clickMakePlayerBoss();
        var strength = Add<StatUiInfo_Strength>(Make<Text>());
        var turning = Add<StatUiInfo_TurningAbility>(Make<Text>());
        var stability = Add<StatUiInfo_Stability>(Make<Text>());
        var rolling = Add<StatUiInfo_RollingSpeed>(Make<Text>());
        var air = Make<Air>();
        Frames(1);
        Assert.Equal(new[] { "Strength: 10", "Turning ability: 10", "Stability: 10", "Rolling Speed: 2" },
            new Component[] { strength, turning, stability, rolling }.Select(Text).ToArray());
        Assert.Equal(5.5f, air.maxAir, 4);
        Assert.Equal(0.1f, player.ProbabilityOfRolling, 4);

        // The average button sets every attribute to 6, which DebugPlayerStats prints on one line;
        // increaseAttribute then changes only the named attribute, 6 + 0.3 = 6.3 for Strength,
        // while Fitness stays 6.
        panel.makePlayerAverage();
        string log = Printed(() => { Make<DebugPlayerStats>(); Frames(1); });
        Assert.Contains("PlayerStats: TURNING_ABILITY(6) STABILITY(6) STRENGTH(6) ROLLING_ABILITY(6) FITNESS(6)", log);
        player.increaseAttribute(PlayerStatsAttributes.STRENGTH, 0.3f);
        Assert.Equal(6.3f, player.Strength, 4);
        Assert.Equal(6f, player.Fitness);

        Stats.getInstance().AllTimePoints = 500;
        // Deleting player data resets the attributes to 1 and the saved all-time points to 0.
        panel.clickDeletePlayerData();
        Assert.Equal(1f, player.Strength);
        Assert.Equal(0, Stats.getInstance().AllTimePoints);

        // Unlocking makes run 9 playable in grades one and four, while run 8 of grade one stays
        // locked.
        panel.clickUnlockALevel();
        Assert.True(LevelMaps.l1.getLevelMapFor(9).LevelPlayable);
        Assert.True(LevelMaps.l4.getLevelMapFor(9).LevelPlayable);
        Assert.False(LevelMaps.l1.getLevelMapFor(8).LevelPlayable);
    }

    // ---- 14. Settings ----

    [Fact]
    public void SettingsDefaultPersistAndSwitchAtOnce()
    {
        // Every switch except PerformanceIssues starts on; the theme music is started first so
        // that turning Music off can be seen stopping a playing AudioSource.
        Assert.True(Constants.Music && Constants.Sfx && Constants.Vibrate && Constants.ShowGhost && Constants.BezierCameraEnabled);
        Assert.False(Constants.PerformanceIssues);
        Make<MusicStyleJukeboxController>().Music = GAME_MUSIC_MOOD.THEME;
        Frames(2);
        AudioSource radio = Jukebox.getInstance().GetComponent<AudioSource>();
        Assert.True(radio.isPlaying);

        // The settings panel of the level-select scene, as its prefab holds it.
        OnScene("NewSelectLevel", LevelSelectTests.LevelSelectScene);
        LevelSelectTests.LoadLevelSelect();
        var panel = Make<SettingsPanelUi>();
        // Each click flips one setting. PlayerPrefs gets 0 for each switch turned off and 1 for
        // performanceIssues, and turning performance issues on also writes 0 for
        // bezierCameraEnabled and turns the bezier camera off, although its own button was not
        // pressed.
        panel.clickMusicButton();
        panel.clickSfxButton();
        panel.clickVibrateButton();
        panel.clickShowGhostButton();
        panel.clickPerformanceIssuesButton();

        Assert.False(radio.isPlaying);
        Assert.Equal(new[] { 0, 0, 0, 0, 1, 0 },
            new[] { "music", "sfx", "vibrate", "showGhost", "performanceIssues", "bezierCameraEnabled" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.False(Constants.Music || Constants.Sfx || Constants.Vibrate || Constants.ShowGhost || Constants.BezierCameraEnabled);

        // Music back on restarts the radio within a frame, and performance issues off turns the
        // bezier camera back on; its own button still switches it off by itself.
        panel.clickMusicButton();
        panel.clickPerformanceIssuesButton();
        Frames(1);
        Assert.True(radio.isPlaying);
        Assert.True(Constants.BezierCameraEnabled);
        panel.clickBezierCameraButton();
        Assert.False(Constants.BezierCameraEnabled);
    }

    [Fact]
    public void ButtonTransparencyCyclesAndIsSaved()
    {
        // The toggle sits on an SVGImage with one SVGImage child. After a frame both start at
        // alpha 90/255, the DARK level, and each click moves both to the next level in the order
        // OFF 10, LIGHT 30, DARK 90, saving its name under Transparancy.
        var toggle = Add<ToggleButtonTransparancy>(Make<SVGImage>());
        var button = Child<SVGImage>(toggle);
        Frames(1);
        Assert.Equal(90 / 255f, button.color.a, 4);
        var seen = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 3; i++)
        {
            toggle.clicked();
            seen.Add(PlayerPrefs.GetString("Transparancy") + " " + Mathf.RoundToInt(button.color.a * 255f) + " " + Mathf.RoundToInt(toggle.GetComponent<SVGImage>().color.a * 255f));
        }
        Assert.Equal(new[] { "OFF 10 10", "LIGHT 30 30", "DARK 90 90" }, seen);

        // A fourth click returns to OFF and saves it, so a toggle created afterwards starts at
        // alpha 10/255 from the saved setting.
        toggle.clicked();
        var next = Add<ToggleButtonTransparancy>(Make<SVGImage>());
        Frames(1);
        Assert.Equal(10 / 255f, next.GetComponent<SVGImage>().color.a, 4);
    }

    // ---- 15. Music and sound ----

    [Fact]
    public void TheMoodsTracksPlayAndFadeIntoTheNextMood()
    {
        // After two frames the jukebox exists and plays the theme mood's solo track.
        Make<MusicStyleJukeboxController>().Music = GAME_MUSIC_MOOD.THEME;
        Frames(2);
        Jukebox theme = Jukebox.getInstance();
        AudioSource themeRadio = theme.GetComponent<AudioSource>();
        Assert.Equal("YakinTheme-Solo", themeRadio.clip.name);
        Assert.True(themeRadio.isPlaying);

        // Loading River01 with its own controller creates a second Jukebox holding one of the
        // racing tracks; it stays silent at first while the theme player is still alive.
        OnScene("River01", () => Make<MusicStyleJukeboxController>());
        Application.LoadLevel("River01");
        Frames(3);
        Jukebox racing = Jukebox.getInstance();
        AudioSource racingRadio = racing.GetComponent<AudioSource>();
        Assert.NotSame(theme, racing);
        Assert.Contains(racingRadio.clip.name, new[] { "YakingTheme", "YakinRun", "YakinRun-Solo" });
        Assert.False(racingRadio.isPlaying);

        // The old mood fades out in two seconds while the new one waits three in silence.
        Play(1.5f);
        // A linear fade would be at 1 − 1.5/2 = 0.25 after 1.5 of its 2 seconds, inside the range
        // checked; by 2.5 s the theme's object is destroyed, and by 3.1 s the racing track plays
        // at full volume.
        Assert.True(theme);
        Assert.InRange(themeRadio.volume, 0.1f, 0.4f);
        Play(1f);
        Assert.False(theme);
        Play(0.6f);
        Assert.True(racingRadio.isPlaying);
        Assert.Equal(1f, racingRadio.volume);

        // At a time scale of 0 the track plays on.
        string track = racingRadio.clip.name;
        Time.timeScale = 0f;
        Frames(2);
        Assert.Equal(track, racingRadio.clip.name);
        Time.timeScale = 1f;

        // Turning Music off stops the racing track at once, and it stays stopped a second later.
        Constants.Music = false;
        Assert.False(racingRadio.isPlaying);
        Play(1f);
        Assert.False(racingRadio.isPlaying);
    }

    [Fact]
    public void CreditsMusicPlaysEvenWhenMusicIsOff()
    {
        // The credits mood plays after its three-second wait even with Music off; fading back to
        // the theme with Music still off leaves the new player silent.
        Constants.Music = false;
        Jukebox.fadeToTrack(GAME_MUSIC_MOOD.CREDITS);
        Play(3.1f);
        AudioSource radio = Jukebox.getInstance().GetComponent<AudioSource>();
        Assert.Equal("YakinChampion", radio.clip.name);
        Assert.True(radio.isPlaying);

        Jukebox.fadeToTrack(GAME_MUSIC_MOOD.THEME);
        Play(3.1f);
        Assert.False(Jukebox.getInstance().GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SoundEffectsPlayOnlyWithSfxOn()
    {
        // PaddlingSfx, a roll sound and a clip delayed by PlaySoundIn are started together so
        // their timings can be compared: the roll plays in the first frame, the delayed clip only
        // after its 0.5 s wait.
        var paddling = Make<PaddlingSfx>();
        GameObject roll = RollSfx.createSound();
        var delayed = Make<AudioSource>();
        delayed.clip = (AudioClip)Resources.Load("sounds/tracks/YakinRun");
        Add<PlaySoundIn>(delayed).playAfterWait = 0.5f;
        Frames(1);
        AudioSource rollRadio = roll.GetComponent<AudioSource>();
        Assert.StartsWith("roll0", rollRadio.clip.name);
        Assert.True(rollRadio.isPlaying);
        Assert.False(delayed.isPlaying);
        Play(0.6f);
        Assert.True(delayed.isPlaying);
        // The roll sound's object goes when its clip has played.
        Assert.False(roll);
        // The paddling source has no clip at 0.6 s; by 1.1 s it plays one of the five paddling
        // clips at volume 0.7.
        Assert.Null(paddling.GetComponent<AudioSource>().clip);
        Play(0.5f);
        AudioSource paddlingRadio = paddling.GetComponent<AudioSource>();
        Assert.Matches("paddling0[1-5]panting", paddlingRadio.clip.name);
        Assert.True(paddlingRadio.isPlaying);
        Assert.Equal(0.7f, paddlingRadio.volume);

        // At a time scale of 0 the sounds play on.
        Time.timeScale = 0f;
        GameObject pausedRoll = RollSfx.createSound();
        string stroke = paddlingRadio.clip.name;
        Frames(2);
        Assert.True(pausedRoll);
        Assert.Equal(stroke, paddlingRadio.clip.name);
        Time.timeScale = 1f;

        // With Sfx off, a new PaddlingSfx removes itself and its AudioSource, and a new roll
        // sound's object is destroyed, all within two frames.
        Constants.Sfx = false;
        GameObject mute = Make<PaddlingSfx>().gameObject;
        GameObject muteRoll = RollSfx.createSound();
        Frames(2);
        Assert.Null(mute.GetComponent<PaddlingSfx>());
        Assert.Null(mute.GetComponent<AudioSource>());
        Assert.False(muteRoll);
    }

    [Fact]
    public void AnOldMoodsPlayerLeftWithMusicOffSilencesNeitherTheEffectsNorTheNewMood()
    {
        // With Music off the theme's player, marked to fade out, never goes.
        Constants.Music = false;
        // Music is off before the theme starts, so its player is still in the scene after River01
        // loads; the roll sound must still play and PaddlingSfx must keep its AudioSource.
        Make<MusicStyleJukeboxController>().Music = GAME_MUSIC_MOOD.THEME;
        Frames(2);
        Jukebox theme = Jukebox.getInstance();
        OnScene("River01", () => { Make<MusicStyleJukeboxController>(); Make<PaddlingSfx>(); });
        Application.LoadLevel("River01");
        Frames(3);
        GameObject roll = RollSfx.createSound();
        Frames(1);
        Assert.True(theme);
        Assert.True(roll.GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(Object.FindObjectOfType<PaddlingSfx>().GetComponent<AudioSource>());

        // Music back on plays the racing mood, after its three silent seconds.
        Constants.Music = true;
        Play(3.1f);
        AudioSource racing = Jukebox.getInstance().GetComponent<AudioSource>();
        Assert.True(racing.isPlaying);
        Assert.Equal(1f, racing.volume);
        // The old theme player is still present but not playing once the racing mood has started.
        Assert.False(theme.GetComponent<AudioSource>().isPlaying);
    }

    // ---- 19. In-game messages ----

    [Fact]
    public void MessagesShowOneAtATimeAndTheNextWhenTheLastLeaves()
    {
        // InGameMessage.instantiate returns null without an overlay, as the next test shows, so
        // the overlay tag object is made first.
        Make<TagInGameUiOverlay>();
        InGameMessageManager manager = InGameMessageManager.getInstance();
        // Nothing shown: the message is shown at once, up to its prefab InGameMessage_Low.
        Assert.Throws<ArgumentException>(() => manager.addMessage("Turn left", InGameMessagePosition.LOW));

        // While an InGameMessage is on screen, a new message is queued rather than shown, so the
        // next frame prints nothing.
        var shown = Add<InGameMessage>(Make<Image>());
        Frames(1);
        manager.addMessage(new RiverBlockProperties(RiverDirection.STRAIGHT).DisplayMessage("Go fast", InGameMessagePosition.MID).InGameMessage);
        Assert.Equal("", Printed(() => Frames(1)));

        // Destroying the shown message makes its OnDestroy show the queued one, which logs the
        // ArgumentException.
        string log = Printed(() => { Object.Destroy(shown.gameObject); Frames(1); });
        Assert.Contains("ArgumentException", log);
        Assert.Contains("InGameMessage.OnDestroy", log);

        // The queue is empty now: the next one to leave shows nothing.
        var last = Add<InGameMessage>(Make<Image>());
        Frames(1);
        Assert.DoesNotContain("Exception", Printed(() => { Object.Destroy(last.gameObject); Frames(1); }));
    }

    [Fact]
    public void AMessageFliesInAndNeedsTheOverlay()
    {
        // Without a TagInGameUiOverlay instantiate returns null. A message starts one screen width
        // to the left, offsetMin.x = −Screen.width, and has slid to a zero offset within 0.5 s.
        Assert.Null(InGameMessage.instantiate("Paddle", InGameMessagePosition.MID));
        var message = Add<InGameMessage>(Make<Image>());
        Frames(1);
        Assert.Equal(-Screen.width, message.GetComponent<RectTransform>().offsetMin.x);
        Play(0.5f);
        Assert.Equal(Vector2.zero, message.GetComponent<RectTransform>().offsetMin);
    }

    // ---- 20. World effects ----

    static void Near(Color expected, Color actual)
    {
        // Compares colours by the sum of the absolute differences of all four channels, so small
        // rounding in a fade passes as long as the total stays under 0.05.
        Assert.True(Mathf.Abs(expected.r - actual.r) + Mathf.Abs(expected.g - actual.g) + Mathf.Abs(expected.b - actual.b) + Mathf.Abs(expected.a - actual.a) < 0.05f, expected + " != " + actual);
    }

    [Fact]
    public void LightningFlashesTheSkyWhiteAndBack()
    {
        Camera cam = MainCamera();
        cam.backgroundColor = LocationTheme.L4.backgroundColor;
        // The 60 frames are expected to span at least one flash on the one-second interval, seen
        // as the background's blue channel rising above 0.9; 0.3 s later the background is back
        // near the grade-four theme colour.
        Make<Lightening>().interval = 1f;
        float brightest = 0f;
        for (int i = 0; i < 60; i++)
        {
            Frames(1);
            brightest = Mathf.Max(brightest, cam.backgroundColor.b);
        }
        Assert.True(brightest > 0.9f);
        Play(0.3f);
        Near(LocationTheme.L4.backgroundColor, cam.backgroundColor);
    }

    [Fact]
    public void TheWorldColourChangesOverItsDurationAndAFlashReturns()
    {
        Camera cam = MainCamera();
        cam.backgroundColor = Color.black;
        WorldVisualEffectsManager fx = WorldVisualEffectsManager.getInstance();
        // getInstance returns the same manager on every call.
        Assert.Same(fx, WorldVisualEffectsManager.getInstance());
        // Frames that do not fall on the duration's end still end on the colour.
        var grey = new Color(0.9f, 0.9f, 0.9f);
        // Fading from black to red 0.9 over 0.5 s gives about 0.45 at the halfway point, inside
        // the 0.4 to 0.5 range; at 0.6 s the colour is exactly grey.
        fx.changeWorldColour(grey, 0.5f);
        Play(0.25f);
        Assert.InRange(cam.backgroundColor.r, 0.4f, 0.5f);
        Play(0.35f);
        Assert.Equal(grey, cam.backgroundColor);
        cam.backgroundColor = new Color(0.4f, 0.4f, 0.4f);
        // A flash changes the colour in its first frame and, within a second, restores the colour
        // the camera had when the flash began, 0.4 grey here, not the grey set by
        // changeWorldColour.
        fx.flashWorldColour(0.2f);
        Frames(1);
        Assert.NotEqual(new Color(0.4f, 0.4f, 0.4f), cam.backgroundColor);
        Play(1f);
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f), cam.backgroundColor);
    }

    [Fact]
    public void WorldObjectsMoveTurnAndEndAsTheirScriptsSay()
    {
        CharacterController kayak = Kayaker();
        kayak.transform.position = new Vector3(10f, 0f, 0f);
        var taniwha = Make<Taniwha>();
        var block = new GameObject("RiverBlock");
        block.transform.position = new Vector3(0f, 50f, 0f);
        // The log is parented to a block at height 50; after one frame it has been unparented and
        // has a z rotation between 0 and 169.5 degrees.
        var log = Child<Log>(block.transform);
        // Twenty objects sample the random choice often; each must end on a quarter turn of 90,
        // 180 or 270 degrees.
        var turned = Enumerable.Range(0, 20).Select(i => Make<GiveRandomRotation>()).ToList();
        block.transform.eulerAngles = new Vector3(0f, 0f, 30f);
        // With the parent at 30 degrees the child's local z is 240, so its world z is 30 + 240 =
        // 270; after the parent turns to 60 the local z becomes 210 and the world z stays at 270.
        var locked = Child<LockRotation>(block.transform);
        var water = Make<WaterMovement>();
        var popup = Make<DisposeOnClick>();
        Frames(1);
        Assert.Null(log.transform.parent);
        Assert.InRange(log.transform.eulerAngles.z, 0f, 169.5f);
        Assert.All(turned, t => Assert.Contains(Mathf.RoundToInt(t.transform.eulerAngles.z), new[] { 90, 180, 270 }));
        Assert.Equal(240f, locked.transform.localEulerAngles.z, 2);
        Assert.Equal(-0.01f, water.transform.position.y, 4);

        // The popup survives the first second under disposeOnClickAfter(1) and is gone one frame
        // after the second call with 0.5 s.
        popup.disposeOnClickAfter(1f);
        Play(1f);
        Assert.Equal(4.08f, taniwha.transform.position.x, 3);
        Assert.True(popup);
        popup.disposeOnClickAfter(0.5f);
        block.transform.eulerAngles = new Vector3(0f, 0f, 60f);
        Frames(1);
        Assert.False(popup);
        Assert.Equal(210f, locked.transform.localEulerAngles.z, 2);

        // The log's lifetime ends between these two calls: it still exists after Frames(1, 297f)
        // and is destroyed after Frames(2, 1f).
        Frames(1, 297f);
        Assert.True(log);
        Frames(2, 1f);
        Assert.False(log);
    }

    [Fact]
    public void AFishSplashesOnlyForThePaddler()
    {
        // The fish stops its splash in the first frame; a trigger from another collider does
        // nothing, a trigger from the kayaker's collider starts it, and it has stopped again by
        // 0.7 s.
        var fish = Make<Animal.Fish>();
        var splash = Child<ParticleSystem>(fish);
        splash.Play();
        Frames(1);
        Assert.False(splash.isPlaying);
        fish.SendMessage("OnTriggerEnter2D", Make<CircleCollider2D>());
        Assert.False(splash.isPlaying);
        fish.SendMessage("OnTriggerEnter2D", Kayaker().GetComponent<CircleCollider2D>());
        Assert.True(splash.isPlaying);
        Play(0.7f);
        Assert.False(splash.isPlaying);
    }

    [Fact]
    public void WaterFollowsTheGradesSpeed()
    {
        // Grade four scales the water: area force 2 becomes 13 and point force −1 becomes −6.5, a
        // factor of 6.5, and the flow's start speed becomes 32.5, 6.5 times the ParticleSystem
        // default of 5. The second WaterForceModifier, on an object without effectors, prints the
        // This was used badly message.
        Level.getInstance().setupForRun(Grade.FOUR, 1);
        var flow = Make<ParticleSystem>();
        Add<WaterDownstreamFlowParticles>(flow);
        var area = Make<AreaEffector2D>();
        area.forceMagnitude = 2f;
        var point = Add<PointEffector2D>(area);
        point.forceMagnitude = -1f;
        Add<WaterForceModifier>(area);
        var particles = Add<WaterParticles>(Make<SpriteRenderer>());
        Make<WaterForceModifier>();
        string log = Printed(() => Frames(1));
        Assert.Equal(32.5f, flow.startSpeed, 3);
        Assert.Equal(13f, area.forceMagnitude, 3);
        Assert.Equal(-6.5f, point.forceMagnitude, 3);
        Assert.Equal("WaterParticles", particles.GetComponent<Renderer>().sortingLayerName);
        Assert.Contains("This was used badly", log);
    }

    [Fact]
    public void PanelsAndAnimationsRunOnTheirDelays()
    {
        // Each helper adds its behaviour to an existing object with a 0.5 s delay, and the fly
        // helpers move for 0.25 s. By 0.85 s the fly-on panel, which starts one screen height up,
        // sits at zero offset and the fly-off panel has moved one screen width left.
        var on = FlyOnDelayRectTransformUi.ConstructOnGameObject(Make<Image>().gameObject, 0.5f, 0.25f, FlyDirection.FROM_TOP).GetComponent<RectTransform>();
        var off = FlyOffDelayRectTransformUi.ConstructOnGameObject(Make<Image>().gameObject, 0.5f, 0.25f, FlyDirection.FROM_RIGHT).GetComponent<RectTransform>();
        var started = StartAnimationAt.ConstructOnGameObject(Make<Animation>().gameObject, 0.5f).GetComponent<Animation>();
        var stopped = StopAnimationAt.ConstructOnGameObject(Make<Animation>().gameObject, 0.5f).GetComponent<Animation>();
        stopped.Play();
        Frames(1);
        Assert.Equal(new Vector2(0f, Screen.height), on.offsetMin);
        Assert.False(started.isPlaying);
        Assert.True(stopped.isPlaying);
        Play(0.55f);
        Assert.True(started.isPlaying);
        Assert.False(stopped.isPlaying);
        Play(0.3f);
        Assert.Equal(Vector2.zero, on.offsetMin);
        Assert.Equal(new Vector2(-Screen.width, 0f), off.offsetMax);
    }

    // ---- 21. Maintenance ----

    [Fact]
    public void TheBackKeyLoadsItsScreen()
    {
        // Scene loads are recorded through OnScene callbacks; a new AndroidButtonManager with no
        // ScreenToLoad set loads NewSelectLevel once Escape is held, and nothing in the frames
        // before.
        var loaded = new System.Collections.Generic.List<string>();
        OnScene("NewSelectLevel", () => loaded.Add("NewSelectLevel"));
        OnScene("NewIntro", () => loaded.Add("NewIntro"));
        Make<AndroidButtonManager>();
        Frames(2);
        Assert.Empty(loaded);
        Input.heldKeys = new[] { KeyCode.Escape };
        Frames(1);
        Assert.Equal(new[] { "NewSelectLevel" }, loaded);

        // Escape is released before the second manager is made and then held again, so exactly one
        // NewIntro load is recorded for Screens.HOME.
        Input.heldKeys = new KeyCode[0];
        Make<AndroidButtonManager>().ScreenToLoad = Screens.HOME;
        Frames(1);
        Input.heldKeys = new[] { KeyCode.Escape };
        Frames(1);
        Assert.Equal(new[] { "NewSelectLevel", "NewIntro" }, loaded);
    }

    [Fact]
    public void WipingScriptsDeleteEverySave()
    {
        // Both wiping scripts run through the same checks; the points and a playable run are set
        // again before each, so each script must clear the save on its own within one frame.
        foreach (Action wiper in new Action[] { () => Make<DeletePlayerPrefs>(), () => Make<DeletaAll>() })
        {
            Stats.getInstance().AllTimePoints = 100;
            LevelMaps.l1.getLevelMapFor(3).LevelPlayable = true;
            wiper();
            Frames(1);
            Assert.False(PlayerPrefs.HasKey("AllTimePoints"));
            Assert.False(LevelMaps.l1.getLevelMapFor(3).LevelPlayable);
        }
    }

    [Fact]
    public void UnlockAllLevelsGivesTheChosenGradesTheirScoreAndTime()
    {
        // With grades two to five off, only grade one is changed: runs 1 to 8 get score 3000, time
        // 15 and are playable, while run 9 is playable but keeps score 0 and no time.
        var unlock = Make<UnlockAllLevels>();
        unlock.grade2 = unlock.grade3 = unlock.grade4 = unlock.grade5 = false;
        unlock.score = 3000;
        unlock.time = 15f;
        Frames(1);
        LevelMaps l1 = LevelMaps.l1;
        Assert.All(l1.maps.Take(8), m => Assert.Equal((3000, 15f, true), (m.BestScore, m.BestTime.Value, m.LevelPlayable)));
        Assert.True(l1.getLevelMapFor(9).LevelPlayable);
        Assert.Equal(0, l1.getLevelMapFor(9).BestScore);
        Assert.Null(l1.getLevelMapFor(9).BestTime);
        Assert.False(LevelMaps.l2.getLevelMapFor(1).LevelPlayable);

        // Once a session; a second one with every grade does nothing.
        var again = Make<UnlockAllLevels>();
        again.unlockL9 = true;
        Frames(1);
        Assert.False(LevelMaps.l2.getLevelMapFor(1).LevelPlayable);

        // Resetting hasRan alone does not rerun the object already made. A new UnlockAllLevels
        // with unlockL9 then unlocks the first run of grades two and six, but not run 2 of grade
        // six, and gives grade-five run 9 a score of 2000.
        UnlockAllLevels.hasRan = false;
        Frames(1);
        Assert.False(LevelMaps.l2.getLevelMapFor(1).LevelPlayable);
        Make<UnlockAllLevels>().unlockL9 = true;
        Frames(1);
        Assert.Equal(2000, LevelMaps.l5.getLevelMapFor(9).BestScore);
        Assert.True(LevelMaps.l2.getLevelMapFor(1).LevelPlayable);
        Assert.True(LevelMaps.l6.getLevelMapFor(1).LevelPlayable);
        Assert.False(LevelMaps.l6.getLevelMapFor(2).LevelPlayable);
    }
}
