/*
 * Keeps the current run's configuration, theme, run mode and grade in a lazily created singleton.
 * setupForRun replaces all of them together and clears the static runComplete and
 * WorldRecordAchieved flags. The seed lives in RandomHelper, so reading Seed returns whatever was
 * last set there. LevelMap comes from LevelLauncher, and while it is null the best-time and
 * score-rating methods return early or give null or NONE.
 */
using UnityEngine;

public class Level {
	private static Level level; // singleton

	public static LevelMap LevelMap {
		get{ return LevelLauncher.levelMap; }
	}

	private Level(){
		// With no map chosen yet, the first instance starts as an access 1, theme L1, RACE_SMALL
		// run at grade ONE with seed 10.
		if(LevelMap == null) setupForRun(1,LocationTheme.L1, RunMode.RACE_SMALL, Grade.ONE, 10);
	}
	
	public LevelConfiguration levelConfiguration { get; set; }
	public LocationTheme locationTheme { get; set; }
	public RunMode RunMode { get; set; }
	public Grade grade { get; set; }

	public static bool WorldRecordAchieved { get; set; }

	public static bool runComplete = false;

	public int Seed { 
		get {
			return RandomHelper.SavedSeed;
		} set {
			RandomHelper.setSeed(value);
		}
	}

	public int access{
		get{ return LevelMap == null ? -1 : LevelMap.AccessId; }
	}

	public void setupForRun(Grade grade, int access){
		// Keeps the current RunMode, takes the theme from the grade and always uses seed 1.
		setupForRun(access, LocationTheme.getTheme(grade), this.RunMode, grade, 1);
	}

	public void setupForRun(int access, LocationTheme locationTheme, RunMode runMode, Grade grade, int seed){
		levelConfiguration = LevelConfiguration.getConfiguration(grade, access);
		if(levelConfiguration == null) throw new UnityException("Null should not be used");
		if(locationTheme == null) throw new UnityException("Null should not be used");
		this.locationTheme = locationTheme;
		this.RunMode = runMode;
		this.grade = grade;
		Seed = seed;
		runComplete = false;
		WorldRecordAchieved = false;
	}

	public static Grade getNextGrade(Grade after){
		switch(after){
		case Grade.ONE: return Grade.TWO;
		case Grade.TWO: return Grade.THREE;
		case Grade.THREE: return Grade.FOUR;
		case Grade.FOUR: return Grade.FIVE;
		// FIVE and anything past it map to SIX, so SIX is the ceiling.
		default: return Grade.SIX;
		}
	}

	public void resetForFreeRunMode(){
		setupForRun(1, LocationTheme.L1, RunMode.FREE_MODE, Grade.ONE, FreeModeSeed.Seed);
	}

	public static Level getInstance(){
		if(level == null){ level = new Level(); }
		return level;
	}

	public int getScoreMultiplier(){
		return LevelMap.getScoreMultiplier(grade);
	}

	public static string getLoadSaveGhostLevelName(){
		Level level = getInstance();
		if(level == null) return null;
		if(level.levelConfiguration == null) return null;
		return GhostLoadSaveManager.getLevelName(RandomHelper.SavedSeed, level.RunMode, level.levelConfiguration.NameId);
	}

	public void setScoreRating(ScoreRating scoreRating, int score){
        if(LevelMap == null) return;
		LevelMap.BestScoreRating = scoreRating;
		LevelMap.BestScore = score;
	}

 	public void setTimeRecordRating(float time){
        if(LevelMap == null) return;
        float? bestTime = LevelMap.BestTime;
		// Only a strictly faster time counts: with a best of 42.0, a time of 42.0 returns here and
		// sets no record.
		if(bestTime != null && bestTime <= time) return;
		WorldRecordAchieved = true;
		LevelMap.BestTime = time;
	}

	public float? getBestTime(){
		if(LevelMap == null) return null;
		return LevelMap.BestTime;
	}

	public string getBestTimeAchievedBy(){
		if(LevelMap == null) return null;
		return LevelMap.BestTimeHolder;
	}

	public void setTimeRecordAchievedBy(string achievedBy){
		if(LevelMap == null) return;
		LevelMap.BestTimeHolder = achievedBy;
	}

	public ScoreRating getScoreRating(int scoreAchieved){
		if(LevelMap == null) return ScoreRating.NONE;
		// Checked from the highest medal down, so with gold 1000, silver 600 and bronze 300, a
		// score of 700 gets SILVER.
		if(scoreAchieved >= LevelMap.ScoreForGold) return ScoreRating.GOLD;
		if(scoreAchieved >= LevelMap.ScoreForSilver) return ScoreRating.SILVER;
		if(scoreAchieved >= LevelMap.ScoreForBronze) return ScoreRating.BRONZE;
		return ScoreRating.NONE;
	}

}
