using UnityEngine;

/// <summary>
/// Finishes a run, once, at the finish line or after a swim: scores it, keeps its records and
/// rewards, and asks for the run-over menu. It lives in the run's scene, so every run starts with
/// RunComplete false.
/// </summary>
public class RunManager : MonoBehaviour {
	private static RunManager instance;

	public bool RunComplete { get; private set; }

	private ScoreRating scoreRating = ScoreRating.NONE;

	public static RunManager getInstance(){
		if(instance == null){
			instance = FindObjectOfType<RunManager>();
			if(instance == null){
				instance = new GameObject("RunManager").AddComponent<RunManager>();
			}
		}
		return instance;
	}

	/// <summary>
	/// The medal of the run just finished.
	/// </summary>
	public ScoreRating getScoreRating(){
		return scoreRating;
	}

	public void runCompleteActions(){
		if(RunComplete) return;
		RunComplete = true;
		Timer.Running = false;

		Level level = Level.getInstance();
		Score score = Score.getInstance();
		score.runFinished();
		int finalScore = score.score;
		float runTime = Timer.RunDuration;

		// A free run is on no map: the map last chosen keeps no medal, score or time from it.
		bool onMap = level.RunMode != RunMode.FREE_MODE;
		// A kayak is won when this run completes the golds of the grade it unlocks on.
		bool allGoldBefore = LevelMaps.isAllStarsAchievedOnGrade(level.grade);
		if(onMap){
			scoreRating = level.getScoreRating(finalScore);
			level.setScoreRating(scoreRating, finalScore);
			if(!Constants.isPlayerSwimming) level.setTimeRecordRating(runTime);
		}
		if(scoreRating != ScoreRating.NONE) LevelLauncher.unlockNextLevel();
		Constants.boatUnlockedInRun = false;
		if(!allGoldBefore && LevelMaps.isAllStarsAchievedOnGrade(level.grade)){
			foreach(Kayak kayak in Kayak.AllKayaks){
				if(kayak.UnlocksOnGrade == level.grade){
					UnlockedBoatManager.kayakUnlocked = kayak.KayakType;
					Constants.boatUnlockedInRun = true;
				}
			}
		}

		GradeHighScore.getInstance().notifyOfScore(level.grade, finalScore);

		// A swim's negative score takes nothing off the lifetime points.
		Stats stats = Stats.getInstance();
		stats.AllTimePoints += Mathf.Max(0, finalScore);
		stats.AllTimeRunning += runTime;
		stats.allTimeRunsComplete.Value += 1;

		// Rewards show notifications, so they come after the records.
		ChallengeManager challengeManager = ChallengeManager.getInstance();
		challengeManager.notifyRunComplete();
		challengeManager.issueRunRewards();

		RunOverAnalytics.post(level.grade.ToString(), level.access, runTime, finalScore, scoreRating.ToString(), PlayerLevel.PlayerOnLevel, Kayak.KayakInUse.FriendlyName);
		RunOverMenu.instantiate();
	}
}
