using UnityEngine;

/// <summary>
/// Controller of the level-select screen: keeps the chosen grade and run and hands them on to
/// LevelLauncher, while SelectLevelScreenUi moves the panels.
/// </summary>
public class SelectLevelScreen : MonoBehaviour {
	/// <summary>
	/// Set before the scene loads to open the boat panel instead of the run list, once.
	/// </summary>
	public static bool displayBoatSelectPanelOnLoad = false;

	private SelectLevelScreenUi ui;

	void Start(){
		ui = FindObjectOfType<SelectLevelScreenUi>();
		if(displayBoatSelectPanelOnLoad){
			displayBoatSelectPanelOnLoad = false;
			ui.showSelectYakPanel();
			return;
		}
		showLevelPanel();
	}

	public static void loadLevelSelectScreen(){
		ScreenLoader.getInstance().loadPaddleMenu();
	}

	public static void launchGameViaPergatory(){
		LevelLauncher.launchRunViaConfirmScreen();
	}

	/// <summary>
	/// Points the launcher at the given maps and map without going through the screen.
	/// </summary>
	public static void overrideTestMapsForTesting(LevelMaps levelMaps, LevelMap levelMap){
		LevelLauncher.levelMaps = levelMaps;
		LevelLauncher.levelMap = levelMap;
	}

	public void showLevelPanel(){
		showLevelPanel(LevelLauncher.selectedGrade);
	}

	public void showLevelPanel(Grade grade){
		LevelLauncher.selectedGrade = grade;
		LevelLauncher.setLevelMaps(grade);
		ui.showLevelSelectPanel(grade);
	}

	public void selectSmallRace(){
		showLevelPanel();
	}

	public void selectFreeMode(){
		ScreenLoader.getInstance().loadTrainingMenu();
	}

	/// <summary>
	/// Takes run number runNumber (from 1) of the chosen grade; a locked run is refused.
	/// </summary>
	public void clickShortRunButton(int runNumber){
		LevelMap levelMap = LevelLauncher.levelMaps.getLevelMapFor(runNumber);
		if(!levelMap.LevelPlayable) return;
		LevelLauncher.setLevelMap(levelMap);
		ui.showShortRaceChallengeInfoPanel();
	}
}
