/*
 * Shows the saved skill level plus an optional suffix. An update runs CustomPanel's
 * movePanelCoroutine to shift the label 60 units up over 0.2 s and swaps the text at that point.
 * It then runs it again from 60 below back to rest. A suffix passed to notifyUpdate stays for
 * later updates too.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Menu.RunOver {
	public class PlayerLevelLabel : CustomPanel {
		
		private string suffix=string.Empty;
		
		private string Value {
			set {
				GetComponent<Text>().text=value;
			}
		}
		// Use this for initialization
		void Start () {
			setText();
		}
		
		public void notifyUpdate() {
			StartCoroutine(updateCoroutine());
		}
		
		public void notifyUpdate(string labelSuffix) {
			suffix=labelSuffix;
			notifyUpdate();
		}
		
		IEnumerator updateCoroutine() {
			float duration = 0.2f;
			int yOffset = 60;
			RectTransform rt = GetComponent<RectTransform>();
			StartCoroutine(movePanelCoroutine(rt, Vector2.zero, new Vector2(0,yOffset), duration, false));
			yield return new WaitForSeconds(duration);
			setText();
			StartCoroutine(movePanelCoroutine(rt, new Vector2(0,-yOffset), Vector2.zero, duration, false));
		}
		
		void setText() {
			Value = "SKILL LEVEL " + PlayerLevel.PlayerOnLevel + suffix;
		}
	}
}
