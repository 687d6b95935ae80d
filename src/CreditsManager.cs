/*
 * Credits are available only when every grade-five map is passed, which is also true if there are
 * none. Start sets the time scale to 1, since the global value survives scene loads.
 */
using UnityEngine;

public class CreditsManager : MonoBehaviour 
{

		public static bool CreditsAvailable
		{
				get 
				{
						LevelMaps maps = LevelMaps.getMapsFor(Grade.FIVE);
						foreach (LevelMap levelMap in maps.maps)
						{
								if (levelMap.LevelPassed == false)
								{
										return false;
								}
						}

						return true;
				}
		}

		private void Start() 
		{
				Time.timeScale = 1;
		}
}
