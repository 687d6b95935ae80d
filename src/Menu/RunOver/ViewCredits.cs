/*
 * Survives only for a passed access 9 at grade five with credits available, and then replaces Next
 * Level; otherwise it removes itself.
 */
using UnityEngine;

namespace Menu.RunOver {
	public class ViewCredits : MonoBehaviour {
		void Start () {
			if (Level.getInstance().grade == Grade.FIVE && Level.LevelMap.AccessId == 9 && CreditsManager.CreditsAvailable && Level.LevelMap.LevelPassed) {
				Destroy(FindObjectOfType<NextLevel>().gameObject);
				return;
			}
			
			Destroy(gameObject);
		}
	}
}
