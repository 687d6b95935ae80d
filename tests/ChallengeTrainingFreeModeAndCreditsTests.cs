/*
 * Runs challenges, training, free mode and credits against the RunTest harness. Challenge tests
 * choose a challenge on the select panel, launch a free run, count collected features into the
 * in-run text and check that the reward reaches PlayerStats exactly once. Training tests drive
 * TrainingManager directly, read its private static course through reflection and check the block
 * sequences of the scripted rivers. Free-mode tests trigger the level-change collider to raise the
 * grade, and credits tests check the grade-six launch and when credits become available. Level,
 * PlayerStats and LevelMaps are singletons that the tests read and write directly.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : RunTest
{
    /// <summary>
    /// Adds one of the feature to Stats per item and advances time after each: 1 s after a star,
    /// 9.5 s after any other feature.
    /// </summary>
    static void Collect(Feature feature, int count)
    {
        // Spaced so that no hit bonus is earned.
        for (int i = 0; i < count; i++)
        {
            Stats.getInstance().increment(feature, 1);
            Play(feature == Feature.STAR ? 1f : 9.5f);
        }
    }

    [Fact]
    public void ChosenChallengeIsCountedDownInAFreeRunAndRewardedOnceAtItsEnd()
    {
        Make<TagRiverChallengesCanvas>();
        var select = Make<ChallengeSelectPanel>();
        Frames(1);
        Assert.Throws<ArgumentException>(() => select.clickOnStrength()); // the confirm panel prefab
        var challenge = (Challenge)Assert.Single(ChallengeManager.getInstance().challenges);
        Assert.Equal("Challenge succeeded! Strength improved.", challenge.RewardMessage);
        // The objective is random, star or gate, so the label used below is chosen from it; for a
        // star challenge with target 20 the text starts as 20 Stars remaining.
        string name = challenge.Objective == Feature.STAR ? "Stars" : "Gates";
        var item = Add<ChallengeItemUi>(Make<Text>("ChallengeItem")); // the confirm panel's list
        Add<ChallengeListUiPanel>(item);
        Frames(1);
        Assert.Equal(challenge.Description, item.GetComponent<Text>().text);
        Assert.Contains(" " + challenge.Target + " ", challenge.Description);

        Text remaining = null;
        OnScene("River01", () => { River(); remaining = Make<Text>("ChallengeText"); Add<UI.InGameOverlay.ChallengeText>(remaining); });
        // Launching from the confirm panel starts a free-mode run in River01 with the FreeModeSeed
        // seed, where the challenge text counts down from the target to 1 remaining and then shows
        // the completion line.
        Make<ChallengeConfirmPanel>().clickLaunchGame();
        Frames(2);
        Assert.Equal(RunMode.FREE_MODE, Level.getInstance().RunMode);
        Assert.Equal(FreeModeSeed.Seed, Level.getInstance().Seed);
        Assert.Equal(challenge.Target + " " + name + " remaining", remaining.text);
        Collect(challenge.Objective, challenge.Target - 1);
        Assert.Equal("1 " + name + " remaining", remaining.text);
        Collect(challenge.Objective, 1);
        Assert.Equal(name + " Challenge Complete", remaining.text);

        // A free run ends with a swim: the challenge is met and raises Strength, once.
        UnityEngine.Object.FindObjectOfType<CharacterController>().swim();
        Play(5.1f);
        // Strength rises from 1 to 1.3 once the run ends 5 s after the swim; calling
        // runCompleteActions again leaves it at 1.3, so the reward is given only once.
        Assert.Equal(1.3f, PlayerStats.getInstance().Strength, 3);
        Assert.Equal(1, Stats.getInstance().allTimeRunsComplete.Value);
        RunManager.getInstance().runCompleteActions();
        Assert.Equal(1.3f, PlayerStats.getInstance().Strength, 3);
    }

    [Fact]
    public void TargetsRewardsAndTheirGuards()
    {
        ChallengeBuilder builder = ChallengeBuilder.getInstance();
        // The 200 random blobs are expected to reach both ends of each range, stars 15 to 29 and
        // gates 8 to 12, and every blob has one of those two objectives.
        var blobs = Enumerable.Range(0, 200).Select(i => builder.getRandomChallengeBlob()).ToList();
        var stars = blobs.Where(b => b.Objective == Feature.STAR).Select(b => b.Target).ToList();
        var gates = blobs.Where(b => b.Objective == Feature.DOWN_GATE).Select(b => b.Target).ToList();
        Assert.Equal(stars.Count + gates.Count, blobs.Count);
        Assert.Equal((15, 29), (stars.Min(), stars.Max()));
        Assert.Equal((8, 12), (gates.Min(), gates.Max()));

        // Opening the select panel drops the last choice; each button gives its own reward.
        ChallengeManager manager = ChallengeManager.getInstance();
        // A challenge added before the panel opens is cleared when the panel starts; the Stability
        // button then adds one carrying the Stability reward.
        manager.addChallenge(builder.ChallengeStars, builder.RewardRolling);
        Make<TagRiverChallengesCanvas>();
        var select = Make<ChallengeSelectPanel>();
        Frames(1);
        Assert.Empty(manager.challenges);
        Assert.Throws<ArgumentException>(() => select.clickOnStability());
        Assert.Equal("Challenge succeeded! Stability improved.", ((Challenge)manager.challenges[0]).RewardMessage);

        // Met and rewarded once however often the rewards are issued (three notifications on
        // screen: no slot, no prefab); a missed one gives nothing.
        for (int i = 0; i < 3; i++) Make<NotificationMessage>().index = i;
        // A two-star challenge with the Turning reward. After one star issueRunRewards changes
        // nothing; after the second star and notifyRunComplete, the first issue raises
        // TurningAbility from 1 to 1.3 and the second adds nothing. The unmet Stability challenge
        // leaves Stability at 1.
        manager.addChallenge(new ChallengeBlob("Collect NN stars", Feature.STAR, 2), builder.RewardTurning);
        Make<BonusManager>();
        Make<Stats>();
        Frames(1);
        Stats.getInstance().increment(Feature.STAR, 1);
        manager.issueRunRewards();
        Assert.Equal(1f, PlayerStats.getInstance().Stability);
        Assert.Equal(1f, PlayerStats.getInstance().TurningAbility);
        Stats.getInstance().increment(Feature.STAR, 1);
        manager.notifyRunComplete();
        manager.issueRunRewards();
        manager.issueRunRewards();
        Assert.Equal(1.3f, PlayerStats.getInstance().TurningAbility, 3);
        Assert.True(manager.challenges.All(c => c.Succeeded == (c.Description == "Collect 2 stars")));
    }
}

public class TrainingTests : RunTest
{
    [Fact]
    public void LessonCompleteShowsSuccessAndCoversTheScreenThenTrainingEnds()
    {
        var manager = Make<TrainingManager>();
        var success = Make<TrainingSuccess>();
        var text = Make<Text>("SuccessText");
        text.transform.SetParent(success.transform);
        Make<TagTrainingCanvas>();
        Frames(1);
        // The success text starts disabled; the first lessonComplete enables it before it throws,
        // and the second call does not throw.
        Assert.False(text.enabled);

        Assert.Throws<ArgumentException>(() => manager.lessonComplete()); // the cover prefab
        Assert.True(text.enabled);
        manager.lessonComplete(); // counted once until the next lesson panel

        // endTraining loads NewIntro and destroys the manager; the == null comparison uses Unity's
        // overloaded operator, which is true for destroyed objects.
        manager.endTraining();
        Frames(1);
        Assert.Equal("NewIntro", Application.loadedLevelName);
        Assert.True(manager == null);
    }

    [Fact]
    public void AfterTheLastLessonTheNextVisitStartsAgainAtTheFirst()
    {
        // The course as the manager leaves it after GO_FORWARDS; the panels are prefabs.
        FieldInfo onCourse = typeof(TrainingManager).GetField("onCourse", BindingFlags.Static | BindingFlags.NonPublic);
        // onCourse is private and static, so reflection sets it to GO_BACKWARDS; completing that
        // lesson resets the course to NONE.
        onCourse.SetValue(null, TrainingCourse.GO_BACKWARDS);
        var manager = Make<TrainingManager>();
        Add<Text>(Make<TrainingSuccess>());
        Frames(1);
        Assert.Throws<ArgumentException>(() => manager.lessonComplete()); // the cover prefab
        Assert.Equal(TrainingCourse.NONE, onCourse.GetValue(null));
    }

    [Fact]
    public void ManagerCoversCameraAndScriptedRivers()
    {
        // One manager across the scenes; covers go after 2 s; the camera follows the kayaker.
        var first = Make<TrainingManager>();
        Frames(1);
        Application.LoadLevel("Training");
        Frames(1);
        Make<TrainingManager>();
        var cover = Make<TrainingTransitionCover>();
        var uncover = Make<TrainingTransitionUncover>();
        var kayaker = Kayaker();
        Add<TrainingBoat>(kayaker);
        kayaker.transform.position = new Vector3(10, 0, 0);
        var camera = Make<TrainingCamera>();
        camera.transform.position = new Vector3(0, 0, -10);
        Play(1f);
        // The manager made in the Training scene is removed and the first one remains. The camera,
        // starting at x 0 behind a kayaker at x 10, is between 5 and 6 after one second and keeps
        // z −10.
        Assert.Same(first, Assert.Single(UnityEngine.Object.FindObjectsOfType<TrainingManager>()));
        Assert.InRange(camera.transform.position.x, 5f, 6f);
        Assert.Equal(-10f, camera.transform.position.z);
        Assert.False(cover == null);
        Play(1.1f);
        Assert.True(cover == null && uncover == null);

        // Two straights, the script's blocks, a finish line, then 36 straights of run-out.
        foreach (var (script, blocks) in new (RiverScript, int)[] { (Rivers.Training01_Forwards, 20), (Rivers.Training02_Turning, 10), (Rivers.TheHutt, 76) })
        {
            // For b script blocks, indices 0 and 1 are straights, 2 to b + 1 the script, b + 2 the
            // finish line, b + 3 to b + 38 the run-out and b + 39 the first null; for Training01
            // with 20 blocks the finish is at 22 and the null at 59.
            var all = Enumerable.Range(0, blocks + 40).Select(i => script.nextRiverBlock()).ToList();
            Assert.Equal(blocks + 39, all.FindIndex(b => b == null));
            Assert.Equal(new[] { 2 + blocks }, Enumerable.Range(0, blocks + 39).Where(i => all[i].finishLine));
            Assert.All(all.Skip(2 + blocks).Take(37), b => Assert.Equal(RiverDirection.STRAIGHT, b.direction));
        }
        Assert.IsType<Script01_GoForwards>(LevelMaps.l1.getLevelMapFor(1).RiverScript);
    }
}

public class FreeModeTests : RunTest
{
    [Fact]
    public void GradeRisesAtEachLevelChangeBlock()
    {
        Level.getInstance().resetForFreeRunMode();
        OnScene("River01", () =>
        {
            River();
            var block = Make<TagRiverBlock>("RiverBlock");
            block.gameObject.tag = "RiverBlock";
            Make<RiverBuilder>();
            Make<FreemodeRunManager>();
            Make<NewLevelCollider>();
        });
        // launchGame loads River01, where RiverBuilder is asked for a level-change collider and
        // the run uses FreeModeSeed.
        LevelLauncher.launchGame();
        Frames(3);
        var builder = UnityEngine.Object.FindObjectOfType<RiverBuilder>();
        Assert.True(builder.CreateLevelChangeCollider);
        Assert.Equal(FreeModeSeed.Seed, Level.getInstance().Seed);

        var kayak = UnityEngine.Object.FindObjectOfType<CircleCollider2D>();
        foreach (Grade grade in new[] { Grade.TWO, Grade.THREE })
        {
            // The grade rises one step per hit, ONE to TWO and then THREE, and the next frame
            // leaves it unchanged; clearing the flag first shows that the hit is what sets it
            // again.
            builder.CreateLevelChangeCollider = false; // the block got its collider
            UnityEngine.Object.FindObjectOfType<NewLevelCollider>().SendMessage("OnTriggerEnter2D", kayak);
            Frames(1);
            Assert.Equal(grade, Level.getInstance().grade);
            Assert.Equal(RunMode.FREE_MODE, Level.getInstance().RunMode);
            Assert.Equal(LevelConfiguration.getConfiguration(grade, 1).NameId, Level.getInstance().levelConfiguration.NameId);
            Assert.True(builder.CreateLevelChangeCollider);
            Frames(1);
            Assert.Equal(grade, Level.getInstance().grade);
        }
    }

    [Fact]
    public void OnlyAFreeRunChangesGradeAndGradeSixIsTheLast()
    {
        // On a race map, grade one access 2, setting LevelChangeBlockHit leaves the grade at ONE
        // and no level-change collider is asked for.
        OnMap(Grade.ONE, 2);
        River();
        Make<RiverBuilder>();
        var manager = Make<FreemodeRunManager>();
        Frames(2);
        manager.LevelChangeBlockHit = true;
        Frames(1);
        Assert.Equal(Grade.ONE, Level.getInstance().grade);
        Assert.False(UnityEngine.Object.FindObjectOfType<RiverBuilder>().CreateLevelChangeCollider);

        Level.getInstance().resetForFreeRunMode();
        // Six levelUp calls from grade ONE would pass SIX, but the grade stops there.
        for (int i = 0; i < 6; i++) manager.levelUp();
        Assert.Equal(Grade.SIX, Level.getInstance().grade);
    }
}

public class CreditsTests : RunTest
{
    [Fact]
    public void PlayGradeSixSetsUpAndLaunchesGradeSixAccessOne()
    {
        Level.getInstance().resetForFreeRunMode();
        // CreditsManager sets the time scale back to 1 from the 0.3 set here.
        Time.timeScale = 0.3f;
        Make<CreditsManager>();
        var button = Make<credits.ui.PlayGradeSixButton>();
        OnScene("ConfirmShortRun", () => Make<ImmediatelyLoadRiverRunFunction>());
        Frames(1);
        Assert.Equal(1f, Time.timeScale);

        // The button loads ConfirmShortRun with grade six, access 1, a RACE_SMALL run and the
        // grade-six theme; the ImmediatelyLoadRiverRunFunction placed there loads River01 one
        // frame later.
        button.clicked();
        Frames(1);
        Assert.Equal("ConfirmShortRun", Application.loadedLevelName);
        Level level = Level.getInstance();
        Assert.Equal((Grade.SIX, 1, RunMode.RACE_SMALL), (level.grade, level.access, level.RunMode));
        Assert.Equal(LevelConfiguration.getConfiguration(Grade.SIX, 1).NameId, level.levelConfiguration.NameId);
        Assert.Equal(LocationTheme.L6, level.locationTheme);
        Frames(1);
        Assert.Equal("River01", Application.loadedLevelName);
    }

    [Fact]
    public void CreditsOnlyOnceEveryGradeFiveRunIsPassed()
    {
        // Credits need a rating on every grade-five run, 1 to 9, and bronze is enough; a gold on
        // grade four does not count, so credits appear only once run 9 of grade five gets its
        // bronze.
        for (int access = 1; access <= 8; access++) LevelMaps.l5.getLevelMapFor(access).BestScoreRating = ScoreRating.BRONZE;
        LevelMaps.l4.getLevelMapFor(9).BestScoreRating = ScoreRating.GOLD;
        Assert.False(CreditsManager.CreditsAvailable);
        LevelMaps.l5.getLevelMapFor(9).BestScoreRating = ScoreRating.BRONZE;
        Assert.True(CreditsManager.CreditsAvailable);
    }
}
