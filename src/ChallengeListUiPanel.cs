/*
 * On start, shows the first ChallengeManager challenge's description; the challenge list must not
 * be empty, or the index throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeListUiPanel : MonoBehaviour
{
		private void Start() 
		{
				ChallengeItemUi challengeItemUi = GetComponentInChildren<ChallengeItemUi>();
				IChallenge challenge = ChallengeManager.getInstance().challenges[0];
				challengeItemUi.setText(challenge.Description);
		}
}
