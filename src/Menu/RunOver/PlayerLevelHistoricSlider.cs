/*
 * Sets the Slider's maximum before its value, so the value isn't clamped to the old maximum.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Menu.RunOver {
	public class PlayerLevelHistoricSlider : MonoBehaviour {
		
		public void setupSliderValues(int max, int value) {
			Slider slider = GetComponent<Slider>();
			slider.maxValue=max;
			slider.value=value;
		}
	}
}
