/*
 * Removes the intro menu's credits button while credits are unavailable.
 */
using UnityEngine;

namespace Menus.NewIntroMenu
{
	public class CreditsButton : MonoBehaviour {
		void Start () {
			if (!CreditsManager.CreditsAvailable) Destroy(gameObject);
		}
	}
}
