/*
 * A lazily created singleton that switches scenes by name through Application.LoadLevel. load maps
 * a Screens value to one of these methods or quits the application.
 */
using UnityEngine;

public class ScreenLoader {

	static ScreenLoader instance = null;
    
	private ScreenLoader () {}

	public static ScreenLoader getInstance() {
		if (instance == null) {
			instance = new ScreenLoader ();
		}
		return instance;
	}

	public void load(Screens screen){
		// Screens values without a case here are ignored, and no scene is loaded.
		switch (screen) {
		case Screens.CREDITS:
			loadCredits ();
			break;
        case Screens.HOME:
			loadNewIntroMenu ();
			break;
		case Screens.LEVELSELECT:
			loadPaddleMenu ();
			break;
		case Screens.EXIT:
			Application.Quit ();
			break;
		}

	}

	public void loadMainMenu(){
		Application.LoadLevel ("MainMenu");
	}

	public void loadCredits(){
        Application.LoadLevel("Credits");
	}

	public void loadUnlockedKayakScreen(){
		Application.LoadLevel("UnlockedBoat");
	}

	public void loadPaddleMenu(){
		Application.LoadLevel("NewSelectLevel");		
	}

	public void loadPaddleMenuToSelectBoatView(){
		// The static flag is set before the load so that the loaded scene can read it when it
		// starts.
		SelectLevelScreen.displayBoatSelectPanelOnLoad = true;
		loadPaddleMenu ();		
	}

	public void loadTrainingMenu(){
		Application.LoadLevel("ChallengesMenu");		
	}

	public void loadTutorial(){
		Application.LoadLevel("Training");		
	}

	public void loadNewIntroMenu(){
		Application.LoadLevel("NewIntro");		
	}
}
