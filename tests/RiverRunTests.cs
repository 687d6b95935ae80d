/*
 * Runs the River01 scene through LevelLauncher.launchGame with only the components its scripts
 * look up, then paddles, capsizes, scores and races the kayak, checking state, rendered texts and
 * logged errors. StartRun selects a run as the level select does, and Relaunch reloads it,
 * returning the errors logged meanwhile. Where a prefab load fails with an ArgumentException, the
 * trace in that log shows how far the code got. Call and Field reach RiverBuilder's non-public
 * methods and fields by reflection. RiverAhead uses them to draw blocks from the builder's
 * generators as text, so two rivers can be compared. Static state such as Timer, Score, Stats,
 * Constants and PlayerStats carries across relaunches unless the game resets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;
using Xunit;

/// <summary>
/// All in the River01 scene: the river of a run, paddling, capsize / roll up / swim,
/// scoring during a run, the run clock and the ghost.
/// </summary>
public class RiverRunTests : EngineTest
{
    // ---- the River01 scene: only the components the scripts look up ----

    private static void River01()
    {
        // The block is tagged as well, so lookups by tag find it.
        var block = Make<TagRiverBlock>("RiverBlock");
        block.gameObject.tag = "RiverBlock";
        Make<RiverBuilder>();

        // The camera sits under the CameraLeader rig at z -10, and the Main Camera tag makes it
        // Camera.main.
        var rig = Make<CameraLeader>();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.SetParent(rig.transform);
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraHeight>();
        camera.AddComponent<CameraController>();
        Make<Camera>("Camera_OnTopOfWaterParticles");

        Add<TagPaddler>(Kayaker());

        // Each paddle button carries an SVGImage, which is hidden while the kayak is capsized.
        Add<SVGImage>(Make<GoLeftButton>());
        Add<SVGImage>(Make<GoRightButton>());
        Add<SVGImage>(Make<GoReverseLeftButton>());
        Add<SVGImage>(Make<GoReverseRightButton>());
        Make<InputController>();

        // Each UI script sits on its own Text, which the tests read back.
        Add<Timer>(Make<Text>("Timer"));
        Add<ScoreDisplay>(Make<Text>("Score"));
        Make<BonusManager>();
        Make<GhostRecordPlayback>();
        Make<GhostRun>();
        Add<GhostTimer>(Make<Text>("GhostTimer"));
    }

    /// <summary>
    /// Chooses a run as the level-select screen does and launches it as ConfirmShortRun does.
    /// </summary>
    private string StartRun(Grade grade, int access)
    {
        // Saves the grade and chooses the map as the level-select screen does, before the river
        // scene is registered and launched.
        LevelLauncher.selectedGrade = grade;
        LevelLauncher.setLevelMap(LevelLauncher.getLevelMapsFor(grade).getLevelMapFor(access));
        OnScene("River01", River01);
        return Relaunch();
    }

    private static string Relaunch()
    {
        // Launches, then waits two frames so River01 loads and its Start methods run. It returns
        // everything logged as errors in that time.
        return Errors(() => { LevelLauncher.launchGame(); Frames(2); });
    }

    private static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    private static CharacterController KayakerInScene { get { return Find<CharacterController>(); } }

    /// <summary>
    /// Presses or releases a paddle button the way its pointer events would.
    /// </summary>
    private static void Hold<T>(bool down) where T : GoLeftOrRightButton
    {
        if (down) Find<T>().mouseDown(); else Find<T>().mouseUp();
    }

    /// <summary>
    /// Holds both forward buttons for the given number of frames, then releases them. A one-frame
    /// stroke is enough to start the run clock.
    /// </summary>
    private static void Stroke(int frames)
    {
        Hold<GoLeftButton>(true); Hold<GoRightButton>(true);
        Frames(frames);
        Hold<GoLeftButton>(false); Hold<GoRightButton>(false);
    }

    /// <summary>
    /// Each argument must be non-null, since its runtime type selects the overload. With
    /// DoNotWrapExceptions the method's own exception surfaces, not a TargetInvocationException, so
    /// Assert.IsType can match it.
    /// </summary>
    private static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null)
            .Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    /// <summary>
    /// Reads a non-public instance field declared on the target's runtime type.
    /// </summary>
    private static object Field(object target, string name)
    {
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    /// <summary>
    /// The next blocks as RiverBuilder draws them (path, size and features, boulders), from where
    /// its generators stand.
    /// </summary>
    private static string RiverAhead(int blocks)
    {
        // Drives the builder's own direction enumerator and block factory, so each call advances
        // its generators. Two calls match only after a Relaunch has reseeded them.
        RiverBuilder builder = Find<RiverBuilder>();
        var path = (IEnumerator)Field(builder, "riverDirection");
        var text = new StringBuilder();
        for (int i = 0; i < blocks; i++)
        {
            path.MoveNext();
            var block = (RiverBlockProperties)Call(builder, "createRandomRiverBlockProperties", path.Current, Level.getInstance().levelConfiguration, false, true);
            RiverBoulders.getInstance().addAttribute(block);
            text.Append(block.direction).Append(' ').Append(block.size);
            foreach (FeatureLocation f in block.features) text.Append(' ').Append(f.feature).Append('@').Append(f.xLocation.ToString("0.00")).Append(',').Append(f.yLocation);
            text.Append('\n');
        }
        return text.ToString();
    }

    // ---- the river of a run ----

    [Fact]
    public void RiverOfARunIsTheSameForTheLevelSeedAndStopsAtTheBlockPrefab()
    {
        string errors = StartRun(Grade.TWO, 3);

        // Building stops at the first block, whose connector component fails to instantiate.
        Assert.Contains("ArgumentException", errors);
        Assert.Contains("RiverConnector.createRiverComponent", errors);
        Assert.Equal(1, Field(Find<RiverBuilder>(), "blocksCreated"));
        string river = RiverAhead(60);
        // Sixty blocks are enough to see every direction, both sizes, stars and boulders.
        foreach (string part in new[] { "LEFT", "RIGHT", "STRAIGHT", " 1.2", " 0.9", "STAR@", "BOULDERS@12" }) Assert.Contains(part, river);

        Relaunch();
        // The same level seed rebuilds exactly the same river.
        Assert.Equal(river, RiverAhead(60));

        // Another map of the same grade brings another seed and another river.
        LevelLauncher.setLevelMap(LevelMaps.l2.getLevelMapFor(4));
        Relaunch();
        Assert.NotEqual(river, RiverAhead(60));
    }

    [Fact]
    public void ASlowBumpDoesNotChangeTheRiverAhead()
    {
        StartRun(Grade.TWO, 3);
        string river = RiverAhead(40);
        Relaunch();
        // The slow bump capsizes the kayak, yet the river drawn afterwards is unchanged, so
        // capsizing draws nothing from the river generators.
        Errors(() => KayakerInScene.SendMessage("OnCollisionEnter2D", new Collision2D()));
        Assert.Equal(CharacterController.RollingState.ROLLING_DOWN, KayakerInScene.rolling);
        Assert.Equal(river, RiverAhead(40));
    }

    [Fact]
    public void FinishLineFollowsTheRunMode()
    {
        StartRun(Grade.TWO, 3);
        RiverBuilder builder = Find<RiverBuilder>();
        // Calls makeRiver until the builder stops marking blocks as before the finish line, then
        // returns the index of that block. It returns -1 if that never happens within tries.
        int BlockOfFinishLine(int tries)
        {
            for (int built = 1; built <= tries; built++)
            {
                if (!(bool)Field(builder, "creatingBlockBeforeFinishLine")) return (int)Field(builder, "blocksCreated") - 1;
                // makeRiver throws on every block's prefab but still counts the block, so the loop
                // advances.
                Assert.IsType<ArgumentException>(Record.Exception(() => Call(builder, "makeRiver")));
            }
            return -1;
        }
        Assert.Equal(26, LevelLauncher.levelMap.BlocksInLevel);
        // A small race puts its finish line at block 26, the map's block count.
        Assert.Equal(26, BlockOfFinishLine(100));

        Relaunch();
        builder = Find<RiverBuilder>();
        Level.getInstance().RunMode = RunMode.DISTANCE_OVER_TIME_RACE;
        // A distance-over-time race puts it at block 120, whatever the map says.
        Assert.Equal(120, BlockOfFinishLine(200));

        Relaunch();
        builder = Find<RiverBuilder>();
        Level.getInstance().RunMode = RunMode.FREE_MODE;
        // Free mode has no finish line within 200 blocks.
        Assert.Equal(-1, BlockOfFinishLine(200));
    }

    [Fact]
    public void ScriptedRunTakesTheLevelScriptUntilItRunsOutAndRestartsOnRelaunch()
    {
        StartRun(Grade.ONE, 1);
        Assert.Equal(RunMode.SCRIPTED, Level.getInstance().RunMode);
        RiverScript script = Level.LevelMap.RiverScript;
        Assert.IsType<Script01_GoForwards>(script);

        // RiverBuilder.Start took the first padding block; the rest follow in order.
        List<RiverBlockProperties> Rest()
        {
            var list = new List<RiverBlockProperties>();
            // Drains the script until nextRiverBlock returns null.
            for (RiverBlockProperties b = Level.LevelMap.RiverScript.nextRiverBlock(); b != null; b = Level.LevelMap.RiverScript.nextRiverBlock()) list.Add(b);
            return list;
        }
        var blocks = Rest();
        // Grade one, access 1 yields 58 more blocks, all straight, with the finish line at index
        // 21 and five blocks holding stars.
        Assert.Equal(58, blocks.Count);
        Assert.True(blocks.All(b => b.direction == RiverDirection.STRAIGHT));
        Assert.Equal(21, blocks.FindIndex(b => b.finishLine));
        Assert.Equal(new[] { Feature.BOULDERS, Feature.LOG }, blocks[2].features.Select(f => f.feature).Distinct());
        Assert.Equal(5, blocks.Count(b => b.features.Any(f => f.feature == Feature.STAR)));

        RiverBuilder builder = Find<RiverBuilder>();
        // Once the script is drained, makeRiver neither throws nor builds, and the count stays at
        // one.
        Assert.Null(Record.Exception(() => Call(builder, "makeRiver")));
        Assert.Equal(1, Field(builder, "blocksCreated"));

        Relaunch();
        // A relaunch builds a new script instance that starts again from its first block.
        Assert.NotSame(script, Level.LevelMap.RiverScript);
        Assert.Equal(58, Rest().Count);
    }

    [Fact]
    public void FeaturesFollowTheConfigurationOfGradeAndAccess()
    {
        // As the level-select screen sets the level up for the run.
        (float, int) Of(Grade g, int access, Feature f)
        {
            // Reads the configuration that setLevelMap leaves on the Level singleton for that
            // grade and access.
            LevelLauncher.selectedGrade = g;
            LevelLauncher.setLevelMap(LevelLauncher.getLevelMapsFor(g).getLevelMapFor(access));
            FeatureProbabilityDensity feature = Level.getInstance().levelConfiguration.getFeature(f);
            return (feature.probability, feature.density);
        }
        // Grade one, access 1 turns fish and logs off. Later accesses add stars, fish and rapids,
        // and grade four thins boulders out from access 1 to 2.
        Assert.Equal((0f, 1), Of(Grade.ONE, 1, Feature.FISH));
        Assert.Equal((0f, 1), Of(Grade.ONE, 1, Feature.LOG));
        Assert.Equal((0.5f, 1), Of(Grade.ONE, 2, Feature.STAR));
        Assert.Equal((0.4f, 2), Of(Grade.ONE, 3, Feature.STAR));
        Assert.Equal((0.02f, 1), Of(Grade.ONE, 3, Feature.FISH));
        Assert.Equal((0.03f, 1), Of(Grade.ONE, 3, Feature.MEDIUM_RAPID));
        Assert.Equal((0.5f, 4), Of(Grade.FOUR, 1, Feature.BOULDER));
        Assert.Equal((0.2f, 4), Of(Grade.FOUR, 2, Feature.BOULDER));
        Assert.Equal((0.1f, 1), Of(Grade.SIX, 1, Feature.RIVER_WALL_LEFT));
        // Every feature in FeatureList has a configuration entry, so getFeature never returns null
        // for them.
        Assert.True(FeatureList.allFeatures().All(f => Level.getInstance().levelConfiguration.getFeature(f) != null));
    }

    // ---- paddle the kayak ----

    [Fact]
    public void PaddleButtonsDriveTheKayak()
    {
        StartRun(Grade.ONE, 2);
        Rigidbody2D body = KayakerInScene.GetComponent<Rigidbody2D>();
        Animator paddler = KayakerInScene.GetComponent<Animator>();
        // The run clock waits for the first stroke.
        Assert.False(Timer.HasRunStarted);

        Hold<GoLeftButton>(true); Hold<GoRightButton>(true);
        Frames(10);
        Assert.True(Timer.HasRunStarted);
        // Both forward buttons drive the kayak straight down, to negative y. The message shows the
        // velocity if the check fails.
        Assert.True(body.velocity.y < -50f && Mathf.Abs(body.velocity.x) < 0.01f, body.velocity.ToString());
        Assert.True(paddler.GetBool("PaddlingLeft") && paddler.GetBool("PaddlingRight"));
        Assert.True(Find<CameraLeader>().transform.position.z < 0f);
        Assert.Equal(LocationTheme.L1.backgroundColor, Camera.main.backgroundColor);

        // Releasing the left button while the right one is held gives a positive angular velocity.
        Hold<GoLeftButton>(false);
        Frames(5);
        Assert.True(body.angularVelocity > 0f);
        Hold<GoRightButton>(false);
        Frames(1);
        Assert.False(paddler.GetBool("PaddlingLeft") || paddler.GetBool("PaddlingRight"));

        // Stops and straightens the kayak so the reverse check starts from rest.
        body.velocity = Vector2.zero; body.angularVelocity = 0f;
        KayakerInScene.transform.rotation = Quaternion.identity;
        Hold<GoReverseLeftButton>(true); Hold<GoReverseRightButton>(true);
        Frames(5);
        // Both reverse buttons push it up the river, to positive y, still without sideways drift.
        Assert.True(body.velocity.y > 1f && Mathf.Abs(body.velocity.x) < 0.01f, body.velocity.ToString());
    }

    [Fact]
    public void PaddlingScalesWithKayakAndPlayerStats()
    {
        (float push, float turn) Paddle()
        {
            // Relaunches for each measurement. It takes the downstream speed after a two-frame
            // stroke, then the angular velocity after two frames on the left button alone.
            Relaunch();
            Rigidbody2D body = KayakerInScene.GetComponent<Rigidbody2D>();
            Stroke(2);
            float push = -body.velocity.y;
            Hold<GoLeftButton>(true);
            Frames(2);
            return (push, body.angularVelocity);
        }
        StartRun(Grade.ONE, 2);
        var standard = Paddle();

        // The OneBall kayak plus 100 strength and 3 turning ability must scale both measures.
        Kayak.KayakInUse = Kayak.OneBall;
        PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.STRENGTH, 100);
        PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.TURNING_ABILITY, 3);
        var trained = Paddle();

        // The push grows by 1.1 times 7/4 and the turn by 1.7/2 times 5/4. A standard turn of 40
        // must become 40 × 0.85 × 1.25 = 42.5.
        Assert.Equal(standard.push * 1.1f * 7f / 4f, trained.push, 2);
        Assert.Equal(standard.turn * 1.7f / 2f * 5f / 4f, trained.turn, 2);
    }

    // ---- capsize, roll up, swim ----

    [Fact]
    public void SlowImpactCapsizesTheKayakUpToTheTapToRollMarker()
    {
        StartRun(Grade.ONE, 2);
        // Sends a collision while the kayak is at rest, which counts as a slow impact.
        string errors = Errors(() => KayakerInScene.SendMessage("OnCollisionEnter2D", new Collision2D()));

        Assert.Equal(CharacterController.RollingState.ROLLING_DOWN, KayakerInScene.rolling);
        Assert.True(KayakerInScene.GetComponent<Animator>().GetBool("RollingDown"));
        Assert.True(Find<TagKayak>().GetComponent<Animator>().GetBool("RollingDown"));
        // Capsizing tries to place the tap-to-roll marker, and its Instantiate throws.
        Assert.Contains("ArgumentException", errors);
        Assert.Contains("TapKayakToRoll.instantiate", errors);
        // The kayaker loses control while rolling down.
        Assert.False(KayakerInScene.canControl());
    }

    [Fact]
    public void FastImpactsAndOtherTriggersDoNotCapsize()
    {
        StartRun(Grade.ONE, 2);
        // At 2.5 units/s downstream the same collision does not capsize. Neither does a trigger
        // from a plain collider.
        KayakerInScene.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -2.5f);
        KayakerInScene.SendMessage("OnCollisionEnter2D", new Collision2D());
        KayakerInScene.SendMessage("OnTriggerEnter2D", Make<CircleCollider2D>());
        Assert.Equal(CharacterController.RollingState.NONE, KayakerInScene.rolling);

        KayakerInScene.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // A trigger whose parent carries TagUpstreamFeature capsizes even a kayak at rest.
        var feature = Make<TagUpstreamFeature>();
        var child = Make<CircleCollider2D>();
        child.transform.SetParent(feature.transform);
        Errors(() => KayakerInScene.SendMessage("OnTriggerEnter2D", child));
        Assert.Equal(CharacterController.RollingState.ROLLING_DOWN, KayakerInScene.rolling);
    }

    /// <summary>
    /// Capsizes with the tap-to-roll marker in place, as its prefab puts it: under the paddler.
    /// </summary>
    private static void CapsizeWithMarker()
    {
        // Puts the marker under the paddler first, so the capsize finds it and no Instantiate
        // error occurs.
        Make<TapKayakToRoll>("TapToRoll").transform.SetParent(Find<TagPaddler>().transform);
        KayakerInScene.SendMessage("OnCollisionEnter2D", new Collision2D());
        Frames(1);
    }

    private static void Taps(int count)
    {
        // Taps at the screen centre. Each tap is one frame pressed and one released, so each tap
        // takes two frames.
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        for (int i = 0; i < count; i++)
        {
            Input.heldMouseButtons = 1; Frames(1);
            Input.heldMouseButtons = 0; Frames(1);
        }
    }

    [Fact]
    public void TapsRollTheKayakUpSoonerWithMoreRollingAbility()
    {
        StartRun(Grade.ONE, 2);
        CapsizeWithMarker();
        Assert.True(Find<CameraController>().ZoomedIn);
        Assert.False(Find<GoLeftButton>().GetComponent<SVGImage>().enabled);
        // Six taps are not enough at base rolling ability. Twelve roll the kayak up, show the
        // paddle buttons again and remove the marker a frame later.
        Taps(6);
        Assert.Equal(CharacterController.RollingState.ROLLING_DOWN, KayakerInScene.rolling);
        Taps(6);
        Assert.Equal(CharacterController.RollingState.NONE, KayakerInScene.rolling);
        Assert.False(KayakerInScene.GetComponent<Animator>().GetBool("RollingDown"));
        Assert.True(Find<GoLeftButton>().GetComponent<SVGImage>().enabled);
        Frames(1);
        Assert.Null(Find<TapKayakToRoll>());
        Assert.True(KayakerInScene.canControl());

        // Nine more rolling ability lets six taps roll the kayak up.
        PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.ROLLING_ABILITY, 9);
        Relaunch();
        CapsizeWithMarker();
        Taps(6);
        Assert.Equal(CharacterController.RollingState.NONE, KayakerInScene.rolling);
    }

    [Fact]
    public void OutOfAirTheKayakerSwimsAndTheRunEndsFiveSecondsLater()
    {
        StartRun(Grade.ONE, 2);
        CapsizeWithMarker();
        // Still under water 3.6 s after capsizing, and swimming by 3.8 s, when breath runs out.
        Play(3.6f);
        Assert.False(Constants.isPlayerSwimming);
        Errors(() => Play(0.2f));
        Assert.True(Constants.isPlayerSwimming);
        Assert.True(KayakerInScene.GetComponent<Animator>().GetBool("Swimming"));
        Assert.True(Find<TagKayak>().GetComponent<Animator>().GetBool("Swimming"));
        Assert.False(KayakerInScene.canControl());

        // The run is not over 4.8 s after swimming starts but is by 5.1 s, and ending it tries to
        // instantiate the run-over menu.
        Play(4.8f);
        Assert.False(RunManager.getInstance().RunComplete);
        string errors = Errors(() => Play(0.3f));
        Assert.True(RunManager.getInstance().RunComplete);
        Assert.Contains("RunOverMenu.instantiate", errors);
    }

    // ---- score during a run ----

    [Fact]
    public void StarScoresWhileTheTimerRunsUpToThePointsPopUp()
    {
        StartRun(Grade.TWO, 3);
        Collider2D kayak = KayakerInScene.GetComponent<Collider2D>();
        var star = Make<Star>();
        // With the timer running, the star awards points and tries to instantiate its pop-up.
        string errors = Errors(() => star.SendMessage("OnTriggerEnter2D", kayak));
        Assert.Contains("PointsNotificationAward.instantiate", errors);
        Assert.Contains("Star.OnTriggerEnter2D", errors);

        // With the timer stopped a star logs nothing and the display stays at zero in six digits.
        Timer.Running = false;
        Assert.Equal("", Errors(() => { Make<Star>().SendMessage("OnTriggerEnter2D", kayak); Frames(1); }));
        Assert.Equal("000000", Find<ScoreDisplay>().GetComponent<Text>().text);
    }

    [Fact]
    public void PointsCountOnlyWhileTheRunGoesOn()
    {
        StartRun(Grade.THREE, 2);
        var reward = Make<FeatureRewardCollider>();
        Frames(1);
        // The reward collider's value is set on its first frame, 100 at grade three, access 2.
        Assert.Equal(100, reward.reward);

        Score.increaseScore(reward.reward);
        Score.increaseScore(50);
        // 100 plus 50 shows as 000150, zero-padded to six digits.
        Assert.Equal("000150", Find<ScoreDisplay>().GetComponent<Text>().text);
        // Points scored while swimming are ignored.
        Constants.isPlayerSwimming = true;
        Score.increaseScore(50);
        Constants.isPlayerSwimming = false;
        // After the finish line the score is frozen at its final value.
        Finish();
        Score.increaseScore(50);
        Assert.Equal(Score.getInstance().getFinalScore(), Score.getInstance().score);

        // A relaunch resets the score, so 50 points read back as exactly 50.
        Relaunch();
        Score.increaseScore(50);
        Assert.Equal(50, Score.getInstance().score);
    }

    [Fact]
    public void GatePassesOnlyInOrderAndScoresOnlyWhileTheTimerRuns()
    {
        StartRun(Grade.ONE, 2);
        Collider2D kayak = KayakerInScene.GetComponent<Collider2D>();
        // Builds a gate with three markers in order FIRST, SECOND, THIRD. A frame lets the gate
        // find its markers.
        DownGate Gate(out SubGateMarker[] markers)
        {
            var gate = Make<DownGate>();
            markers = new[] { GateTriggerOrder.FIRST, GateTriggerOrder.SECOND, GateTriggerOrder.THIRD }.Select(order =>
            {
                var m = Make<SubGateMarker>();
                m.orderInGate = order;
                m.transform.SetParent(gate.transform);
                return m;
            }).ToArray();
            Frames(1);
            return gate;
        }
        Timer.Running = false;
        DownGate skipped = Gate(out SubGateMarker[] s);
        // Hitting THIRD before SECOND spoils the gate: the later SECOND and THIRD do not complete
        // it.
        foreach (int i in new[] { 0, 2, 1, 2 }) s[i].SendMessage("OnTriggerEnter2D", kayak);
        Assert.False(skipped.IsComplete);

        DownGate passed = Gate(out SubGateMarker[] p);
        string errors = Errors(() => { foreach (int i in new[] { 0, 1, 2 }) p[i].SendMessage("OnTriggerEnter2D", kayak); });
        Assert.True(passed.IsComplete);
        Assert.Equal("", errors);
        // With the timer stopped the gate still completes in order, but it awards no points and no
        // achievement.
        Assert.Equal(0, Stats.getInstance().getAchievement(Feature.DOWN_GATE));

        Timer.Running = true;
        DownGate scoring = Gate(out SubGateMarker[] q);
        errors = Errors(() => { foreach (int i in new[] { 0, 1, 2 }) q[i].SendMessage("OnTriggerEnter2D", kayak); });
        Assert.True(scoring.IsComplete);
        // With the timer running, passing the gate tries to show its points pop-up.
        Assert.Contains("PointsNotificationAward.instantiate", errors);
        Assert.Contains("Gate.pass", errors);
    }

    [Fact]
    public void StatsCountFeaturesAtTheirFirstValueFromTheFirstHit()
    {
        StartRun(Grade.ONE, 2);
        Stats stats = Stats.getInstance();
        // Points use the first value notified for a feature. Two stars at 100 give 200, and the
        // later 999 is ignored.
        stats.increment(Feature.STAR, 1);
        stats.notifyValueOfFeature(Feature.STAR, 100);
        stats.increment(Feature.STAR, 1);
        stats.notifyValueOfFeature(Feature.STAR, 999);
        stats.increment(Feature.SMALL_RAPID, 1);
        Assert.Equal(2, stats.getAchievement(Feature.STAR));
        Assert.Equal(200, stats.getAchievementPoints(Feature.STAR));
        // A feature with no notified value earns no points however often it is hit.
        Assert.Equal(0, stats.getAchievementPoints(Feature.SMALL_RAPID));
        Assert.Equal(2, stats.allTimeStars.Value);

        // A relaunch clears the per-run counts but keeps the all-time star count.
        Relaunch();
        Assert.Equal(0, Stats.getInstance().getAchievement(Feature.STAR));
        Assert.Equal(2, Stats.getInstance().allTimeStars.Value);
    }

    [Fact]
    public void BonusFiresAfterItsCountWithinItsTimeThenSleeps()
    {
        StartRun(Grade.ONE, 2);
        // Fires after 6 hits within 3 s. Its award notification fails in Instantiate, which shows
        // when it fired.
        var bonus = new BonusCounter(Feature.STAR, 3f, 6);
        Exception Hits(int count, float apart)
        {
            Exception last = null;
            // Advances one frame of the given length before each hit, and keeps the last exception
            // an award threw.
            for (int i = 0; i < count; i++) { Frames(1, apart); last = Record.Exception(() => bonus.addFeatureHit()) ?? last; }
            return last;
        }
        // Five hits 0.5 s apart are too few. The sixth, 2.5 s after the first, fires.
        Assert.Null(Hits(5, 0.5f));
        Exception award = Hits(1, 0.5f);
        Assert.IsType<ArgumentException>(award);
        Assert.Contains("NotificationFactory.generateNotifiation", award.StackTrace);
        // After firing, the counter sleeps for 10 s.
        Assert.Equal(Time.time + 10f, bonus.SleepUntilTime, 3);
        // Six quick hits while asleep award nothing.
        Assert.Null(Hits(6, 0.1f));
        // 0.6 s plus 9.5 s is past the 10 s sleep, so six hits fire again.
        Frames(1, 9.5f);
        Assert.Null(Hits(5, 0.1f));
        Assert.IsType<ArgumentException>(Hits(1, 0.1f));
    }

    // ---- run clock and ghost ----

    private static void Finish()
    {
        // Crossing the finish line's trigger ends the run. The frame lets the end take effect, and
        // its errors are dropped.
        var finish = Make<EndLevelCollider>();
        Errors(() => { finish.SendMessage("OnTriggerEnter2D", KayakerInScene.GetComponent<Collider2D>()); Frames(1); });
    }

    [Fact]
    public void FastestRunIsSavedAsTheGhostOfTheLevelAndPlayedBackNextRun()
    {
        StartRun(Grade.ONE, 2);
        Play(1f);
        // Time before the first stroke does not count on the clock.
        Assert.Equal("00.00", Find<Timer>().GetComponent<Text>().text);
        Stroke(1);
        Play(2f);
        string shown = Find<Timer>().GetComponent<Text>().text;
        // After one stroke and 2 s, frame steps can leave the clock just under or just over 02.00.
        Assert.Matches(@"^(01\.9\d|02\.0\d)$", shown);
        Finish();

        string key = Level.getLoadSaveGhostLevelName();
        // The ghost key holds the level seed, run mode and configuration.
        Assert.Equal("level_512_RACE_SMALL_conf1", key);
        // The run's time and its frames are both saved under that key.
        Assert.Equal(Timer.RunDuration, GhostLoadSaveManager.getTimeFor(key));
        Assert.True(new GhostFrames(PlayerPrefs.GetString(key)).hasFrames());

        string errors = Relaunch();
        // The next run shows the saved time on the ghost timer, and GhostRun tries to instantiate
        // the ghost.
        Assert.Equal(shown, Find<GhostTimer>().GetComponent<Text>().text);
        Assert.Contains("Ghost.instantiate", errors);
        Assert.Contains("GhostRun.Start", errors);
    }

    [Fact]
    public void OnlyAFasterRunReplacesTheGhostAndShowGhostOffHidesIt()
    {
        StartRun(Grade.ONE, 2);
        // Relaunches, paddles one stroke, lets the given time pass, finishes, and returns the time
        // saved for the ghost.
        float Run(float seconds)
        {
            Relaunch();
            Stroke(1);
            Play(seconds);
            Finish();
            return GhostLoadSaveManager.getTimeFor(Level.getLoadSaveGhostLevelName());
        }
        float first = Run(2f);
        // A slower 3 s run keeps the 2 s ghost, while a 1 s run replaces it.
        Assert.Equal(first, Run(3f));
        Assert.True(Run(1f) < first);

        // With ShowGhost off, GhostRun is removed and no ghost is instantiated.
        Constants.ShowGhost = false;
        string errors = Relaunch();
        Frames(1);
        Assert.Null(Find<GhostRun>());
        Assert.DoesNotContain("Ghost.instantiate", errors);

        // A map with no saved ghost removes the ghost timer.
        LevelLauncher.setLevelMap(LevelMaps.l1.getLevelMapFor(3));
        Relaunch();
        Frames(1);
        Assert.Null(Find<GhostTimer>());
    }

    [Fact]
    public void GhostFramesReadBackAndFollowTheRunClock()
    {
        StartRun(Grade.ONE, 2);
        Stroke(1);
        KayakerInScene.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // Records three frames 50 frames apart, moving 10 along x and turning 30 degrees each
        // time.
        var frames = new GhostFrames();
        for (int i = 0; i < 3; i++)
        {
            KayakerInScene.transform.position = new Vector3(i * 10, 0, 0);
            KayakerInScene.transform.rotation = Quaternion.Euler(0, 0, i * 30);
            frames.addFrame();
            Frames(50);
        }
        // Rebuilding from the saved string gives the same string back.
        var read = new GhostFrames(frames.framesToString());
        Assert.Equal(frames.framesToString(), read.framesToString());

        Relaunch();
        Stroke(1);
        IEnumerator playback = read.getAllElements();
        // 25 frames into the replayed run falls halfway between the first two frames, so x reads 5
        // and the angle 15.
        Frames(25);
        playback.MoveNext();
        var frame = (GhostFrame)playback.Current;
        Assert.Equal(5f, frame.Position.x, 1);
        Assert.Equal(15f, frame.Rotation.eulerAngles.z, 1);
        // After 125 frames, past the last frame recorded at 100, playback stays at the last
        // position, x = 20.
        Frames(100);
        playback.MoveNext();
        Assert.Equal(20f, ((GhostFrame)playback.Current).Position.x, 3);
    }

    [Fact]
    public void AtTheFirstStrokeTheGhostStandsWhereItsRunStarted()
    {
        // Frames recorded before the first stroke all have time 0.
        StartRun(Grade.ONE, 2);
        KayakerInScene.transform.position = new Vector3(3, 4, 0);
        Play(1f);
        // Playback starts with the first stroke, so the ghost's first frame is where the kayak
        // stood before it.
        IEnumerator playback = GhostRecordPlayback.ghostRun.getAllElements();
        Stroke(1);
        playback.MoveNext();
        Assert.Equal(new Vector3(3, 4, 0), ((GhostFrame)playback.Current).Position);
    }

    [Fact]
    public void RunClockShowsSecondsThenMinutes()
    {
        // Under a minute the clock shows seconds and hundredths. From 60 s on it adds minutes, so
        // 725.25 s is 12 min 5.25 s.
        Assert.Equal("09.25", Timer.formatString(9.25f));
        Assert.Equal("59.50", Timer.formatString(59.5f));
        Assert.Equal("01:00.00", Timer.formatString(60f));
        Assert.Equal("01:15.50", Timer.formatString(75.5f));
        Assert.Equal("12:05.25", Timer.formatString(725.25f));
    }
}
