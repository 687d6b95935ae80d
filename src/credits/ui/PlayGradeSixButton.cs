/*
 * A button handler that launches the game through LevelLauncher.launchG6A1 when clicked.
 */
using UnityEngine;

namespace credits.ui
{
		public class PlayGradeSixButton : MonoBehaviour 
		{

				public void clicked() 
				{
						LevelLauncher.launchG6A1();
				}
		}
}
