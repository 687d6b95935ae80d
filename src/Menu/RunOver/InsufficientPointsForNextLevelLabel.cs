/*
 * Shows LOCKED when the run-over menu reports the next level locked. The visible setter writes
 * either the stored text or an empty string into the Text, and toggle flips it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Menu.RunOver {
	public class InsufficientPointsForNextLevelLabel : MonoBehaviour {
		
		private bool _visible;
		public bool visible {
			get {
				return _visible;
			}
			set {
				_visible = value;
				if(visible) field.text=text;
				else field.text=string.Empty;
			}
		}
		
		private string text;
		
		
		public void toggle() {
			visible=!visible;
		}
		
		private Text field;
		
		void Start () {
			// Must be assigned before visible is set, because the setter writes through field.
			field = GetComponent<Text>();
			text="LOCKED";
			visible=GetComponentInParent<RunOverMenu>().isNextLevelLocked();
		}
	}
}
