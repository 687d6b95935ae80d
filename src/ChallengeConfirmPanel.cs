using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Shows the Confirmation Screen allowing the user
/// to either accept the challenges or return and select other
/// challenges
/// 
/// Performs actions on user request: 
/// 
/// </summary>
public class ChallengeConfirmPanel : MonoBehaviour 
{

		public static ChallengeConfirmPanel instantiate()
		{
				//prefab & canvas setup
				GameObject panel = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/ChallengeSelect/ChallengeConfirmationPanel"));
				// Needs a TagRiverChallengesCanvas in the scene; without one FindObjectOfType
				// returns null and this throws.
				panel.transform.SetParent(FindObjectOfType<TagRiverChallengesCanvas>().transform);
				// Called after reparenting, so the zero offsets stretch the panel over the canvas.
				panel.GetComponent<RectTransform>().FillParentContainer();

				//return component access to this script
				return panel.GetComponent<ChallengeConfirmPanel>();
		}

		public static void destroy()
		{
				// Destroys only the first panel found and throws when none exists.
				Destroy(FindObjectOfType<ChallengeConfirmPanel>().gameObject);
		}

		 public void clickLaunchGame()
		{
				launchGame();
		}

		private void launchGame() 
        {
			// The level is reset before launch, so the chosen challenges apply to a free run.
			Level.getInstance().resetForFreeRunMode();
			LevelLauncher.launchGame();
        }
}
