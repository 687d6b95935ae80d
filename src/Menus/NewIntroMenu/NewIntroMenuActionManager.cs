/*
 * Intro-menu button handlers, each passing straight to the ScreenLoader singleton to load the
 * paddle menu, tutorial or credits.
 */
using UnityEngine;

namespace Menus.NewIntroMenu
{
	public class NewIntroMenuActionManager : MonoBehaviour {
		
		public void clickPaddle() {
			ScreenLoader.getInstance().loadPaddleMenu();
		}
		
		public void clickTraining() {
			ScreenLoader.getInstance().loadTutorial();
		}
		
		public void clickCredits() {
			ScreenLoader.getInstance().loadCredits();
		}
	}
}
