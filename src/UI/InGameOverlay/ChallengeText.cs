/*
 * Shows the first challenge's progress text in free mode and removes itself in every other run
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.InGameOverlay {
	public class ChallengeText : MonoBehaviour {
		// Use this for initialization
		void Start () {
            if(Level.getInstance().RunMode != RunMode.FREE_MODE)
            {
                Destroy(this.gameObject);
                // Destroy takes effect at the end of the frame, so this return stops updateText
                // from running on an object that is being removed.
                return;
            }
			this.updateText ();
		}

		public void updateText () {
            // Needs at least one challenge in the list.
            GetComponent<Text>().text = ChallengeManager.getInstance().challenges[0].remainingUntilAchievedToString();
		}
		
	}
}
