/*
 * Run-over screen controller. instantiate loads the menu prefab only if none exists, and Start
 * removes the in-game overlay. Button handlers go to level select, a new run, the next level,
 * credits or the unlocked-boat screen. isNextLevelLocked, read by several child components at
 * Start, asks whether the next map is playable. After the level slider finishes, the remaining
 * buttons fly in with small staggered delays.
 */
using UnityEngine;
using Menu.RunOver;

public class RunOverMenu : MonoBehaviour {
	public static void instantiate() {
		if (FindObjectOfType<RunOverMenu>() != null) return;
		GameObject go = Instantiate(Resources.Load("Prefabs/Menus/RunOverMenu")) as GameObject;
	}
	
	void Start() {
		Destroy(FindObjectOfType<TagInGameUiOverlay>().gameObject);
	}
	
	public void clickLevelSelect() {
		SelectLevelScreen.loadLevelSelectScreen();
	}
	
	/// <summary>
	/// Free-mode levels are reset before relaunching; the world-record flag is cleared on every
	/// relaunch.
	/// </summary>
	public void clickRunAgain() {
		if (Level.getInstance().RunMode == RunMode.FREE_MODE) {
			Level.getInstance().resetForFreeRunMode();
		}
		Level.WorldRecordAchieved=false;
		LevelLauncher.launchRunViaConfirmScreen();
	}
	
	public void clickNextLevel() {
		// A locked next level only toggles the LOCKED label, and does nothing if that label is
		// gone.
		if (isNextLevelLocked()) {
			if (FindObjectOfType<Menu.RunOver.InsufficientPointsForNextLevelLabel>() == null) return;
			FindObjectOfType<Menu.RunOver.InsufficientPointsForNextLevelLabel>().toggle();
			return;
		}
		LevelLauncher.launchNextLevel();
	}
	
	public void clickedViewCredits() {
		if (CreditsManager.CreditsAvailable) {
			ScreenLoader.getInstance().loadCredits();
		}
	}
	
	public void clickGotoUnlockedBoatPage() {
		ScreenLoader.getInstance().loadUnlockedKayakScreen();
	}
	
	public bool isNextLevelLocked() {
		return !nextLevel().LevelPlayable;
	}
	
	LevelMap nextLevel() {
		return LevelMaps.getNextMap();
	}
	
	public void notifyLevelSliderAnimationComplete() {
		// BoatUnlocked or ViewCredits may already have destroyed any of the last four, hence their
		// null checks; level select is used without one.
		Menu.RunOver.LevelSelect ls = GetComponentInChildren<Menu.RunOver.LevelSelect>();
		Menu.RunOver.NextLevel nl = GetComponentInChildren<Menu.RunOver.NextLevel>();
		Menu.RunOver.ViewCredits vc = GetComponentInChildren<Menu.RunOver.ViewCredits>();
		Menu.RunOver.RunAgain ra = GetComponentInChildren<Menu.RunOver.RunAgain>();
		Menu.RunOver.BoatUnlocked bu = GetComponentInChildren<Menu.RunOver.BoatUnlocked>();
		
		FlyOnDelayRectTransformUi.ConstructOnGameObject(ls.gameObject, 0, 0.03f, FlyDirection.FROM_BOTTOM);
		if (ra != null) {
			FlyOnDelayRectTransformUi.ConstructOnGameObject(ra.gameObject, 0.03f, 0.03f, FlyDirection.FROM_BOTTOM);
		}
		if (nl != null) {
			FlyOnDelayRectTransformUi.ConstructOnGameObject(nl.gameObject, 0.06f, 0.03f, FlyDirection.FROM_BOTTOM);
		}
		if (bu != null) {
			FlyOnDelayRectTransformUi.ConstructOnGameObject(bu.gameObject, 0.03f, 0.03f, FlyDirection.FROM_RIGHT);
		}
		if (vc != null) {
			FlyOnDelayRectTransformUi.ConstructOnGameObject(vc.gameObject, 0.03f, 0.03f, FlyDirection.FROM_RIGHT);
		}
	}
	
}
