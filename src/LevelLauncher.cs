/*
 * Holds the chosen level maps in static state, persists the selected grade in PlayerPrefs, and
 * turns map choices into Level.setupForRun calls followed by scene loads. setLevelMap and
 * launchNextLevel set levelMap before configuring the run, because Level reads its LevelMap from
 * here.
 */
using UnityEngine;

public class LevelLauncher {
	private LevelLauncher(){}
	private static LevelLauncher instance;

	public static LevelMaps levelMaps { get; set; }
	public static LevelMap levelMap { get; set; }

	private static string _selectedGradeKey = "CurrentlySelectedGrade";

	public static Grade selectedGrade {
		get{
			if(!PlayerPrefs.HasKey(_selectedGradeKey)) PlayerPrefs.SetInt(_selectedGradeKey, 1); // start a new player at Grade 1
			int selectedGradeInt = PlayerPrefs.GetInt(_selectedGradeKey);
			// A stored value outside 1 to 6 reads back as SIX through intToGrade.
			return GradeComparator.intToGrade(selectedGradeInt);
		} set {
			PlayerPrefs.SetInt(_selectedGradeKey, GradeComparator.gradeToInt(value));
		}
	}

	private static Level level {
		get{ return Level.getInstance(); }
	}

	public static LevelLauncher getInstance(){
		if(instance == null){ instance = new LevelLauncher(); }
		return instance;
	}

	public static LevelMaps getLevelMapsFor(Grade g){
		switch(g){
		case Grade.ONE: return LevelMaps.l1;
		case Grade.TWO: return LevelMaps.l2;
		case Grade.THREE: return LevelMaps.l3;
		case Grade.FOUR: return LevelMaps.l4;
		case Grade.FIVE: return LevelMaps.l5;
		case Grade.SIX: return LevelMaps.l6;
		// Returns null for a grade outside ONE to SIX, which leaves levelMaps null after
		// setLevelMaps.
		default: return null;
		}
	}

	public static void setLevelMaps(Grade grade){
		levelMaps = getLevelMapsFor(grade);
	}

	public static void setLevelMap(LevelMap levelMap){
		LevelLauncher.levelMap = levelMap;
		setLevelMaps(levelMap.Grade);
		// The run's grade is the persisted selectedGrade, not levelMap.Grade, and the theme comes
		// from the grade's map set.
		RunMode runMode = levelMap.IsScriptedLevel ? RunMode.SCRIPTED : RunMode.RACE_SMALL;
		// The static levelMap is set to the argument first, so the seed and the later unlock are
		// this map's.
		level.setupForRun(levelMap.AccessId, levelMaps.LocationTheme, runMode, selectedGrade, LevelLauncher.levelMap.Seed);
	}

	public static void unlockNextLevel(){
		Debug.Log("Unlocking next level! Info on CURRENT level:  grade: " + Level.LevelMap.Grade + " Level int: " + Level.LevelMap.AccessId 
			+ " Have I passed my current level.: " + Level.LevelMap.LevelPassed);

		// Free mode and any other run mode never unlock anything.
		if(Level.getInstance().RunMode == RunMode.RACE_SMALL || Level.getInstance().RunMode == RunMode.SCRIPTED) 
			levelMaps.unlockNextLevel(levelMap);
	}
	
	public static void launchNextLevel(){
		LevelMap next = LevelMaps.getNextMap(levelMap);
		Debug.Log("About to launch level map on Grade: " + next.Grade + " riverNb: " + next.AccessId);
		levelMap = next;
		setLevelMaps(next.Grade);
		// This is saved before the next two reads of selectedGrade, so the run uses the next map's
		// grade rather than the old one.
		selectedGrade = levelMap.Grade;
		RunMode runMode = next.IsScriptedLevel ? RunMode.SCRIPTED : RunMode.RACE_SMALL;
		Level.getInstance().setupForRun(next.AccessId, LocationTheme.getTheme(selectedGrade), runMode, selectedGrade, next.Seed);
		launchRunViaConfirmScreen();
	}

	public static void launchG6A1(){
		levelMaps = LevelMaps.l6;
		levelMap = levelMaps.getLevelMapFor(1);
		// This overload keeps the previous RunMode, so the mode is overwritten right after.
		level.setupForRun(Grade.SIX, 1);
		level.RunMode = RunMode.RACE_SMALL;
		launchRunViaConfirmScreen();
	}

	public static void launchRunViaConfirmScreen(){
		Application.LoadLevel("ConfirmShortRun");
	}

	public static void launchGame(){
		Time.timeScale = 1.0f;
		Level.runComplete = false;

		// The river scene is unloaded and unused assets are freed before it is reloaded, and the
		// seed is reset both before and after the reload.
		Application.UnloadLevel("River01");
		RandomHelper.resetSeed();
		if(Level.LevelMap != null) Level.LevelMap.rewindLevelScript();
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("River01");
		RandomHelper.resetSeed();
	}
}
