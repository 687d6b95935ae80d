using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Used to instantiate the user interface panel for the challenges select screen.
/// This script allows access to challenges after prefab instantiation
/// </summary>
public class ChallengeSelectPanel : MonoBehaviour 
{
		private ChallengeManager challengeManager;
		private ChallengeBuilder challengeBuilder;

		/// <summary>
		/// Loads the choose-challenges prefab and returns its ChallengeSelectPanel component.
		/// </summary>
		public static ChallengeSelectPanel instantiate()
		{
				//prefab & canvas setup
				GameObject panel = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/ChallengeSelect/ChooseChallengesPanel"));
				panel.transform.SetParent(FindObjectOfType<TagRiverChallengesCanvas>().transform);
				panel.GetComponent<RectTransform>().FillParentContainer();

				//return component access to this script
				return panel.GetComponent<ChallengeSelectPanel>();
		}

		public static void destroy()
		{
				// Destroys the first select panel found and throws when none exists.
				Destroy(FindObjectOfType<ChallengeSelectPanel>().gameObject);
		}

		// Use this for initialization
		void Start () 
		{
				challengeManager = ChallengeManager.getInstance();
				// The list is emptied each time the select screen opens, so earlier picks do not
				// carry over.
				challengeManager.resetChallengeList();
				challengeBuilder = ChallengeBuilder.getInstance();
		}

		/// <summary>
		/// Inner workings of method called by Unity Engine. Creates a new random
		/// challenge with reward = RewardRolling
		/// then shows Confirmation Screen
		/// 
		/// Method called by ui element
		/// </summary>
		public void clickOnRollingAbility()
		{
				// The player picks the reward; the objective and its target are random.
				ChallengeBlob challengeBlob = challengeBuilder.getRandomChallengeBlob();
				RewardBlob rewardBlob = challengeBuilder.RewardRolling;
				challengeManager.addChallenge(challengeBlob, rewardBlob);
				showConfirmationScreen();
		}

		/// <summary>
		/// Inner workings of method called by unity Engine. Creates new random challenge with 
		/// reward = Turning
		/// </summary>
		public void clickOnTurningAbility()
		{
				ChallengeBlob challengeBlob = challengeBuilder.getRandomChallengeBlob();
				RewardBlob rewardBlob = challengeBuilder.RewardTurning;
				challengeManager.addChallenge(challengeBlob, rewardBlob);
				showConfirmationScreen();
		}

		/// <summary>
		/// Inner workings of method called by unity Engine. Creates new random challenge with 
		/// reward = Strength
		/// </summary>
		public void clickOnStrength()
		{
				ChallengeBlob challengeBlob = challengeBuilder.getRandomChallengeBlob();
				RewardBlob rewardBlob = challengeBuilder.RewardStrength;
				challengeManager.addChallenge(challengeBlob, rewardBlob);
				showConfirmationScreen();
		}

		/// <summary>
		/// Inner workings of method called by unity Engine. Creates new random challenge with 
		/// reward = Stability
		/// </summary>
		public void clickOnStability()
		{
				ChallengeBlob challengeBlob = challengeBuilder.getRandomChallengeBlob();
				RewardBlob rewardBlob = challengeBuilder.RewardStability;
				challengeManager.addChallenge(challengeBlob, rewardBlob);
				showConfirmationScreen();
		}

		private void showConfirmationScreen()
		{
				// The confirm panel is created before this panel is destroyed; Destroy takes
				// effect at the end of the frame.
				ChallengeConfirmPanel.instantiate();
				ChallengeSelectPanel.destroy();
		}
}
