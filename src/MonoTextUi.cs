/*
 * Base for text widgets: value reads and writes the Text on the same object, and stats returns the
 * shared Stats instance.
 */
using UnityEngine;

public class MonoTextUi : MonoBehaviour {
	// Auto Self
	public string value {
		get {
			return GetComponent<UnityEngine.UI.Text>().text;
		}
		set {
			GetComponent<UnityEngine.UI.Text>().text = value;
		}
	}

    protected Stats stats {
        get {
            return Stats.getInstance();
        }
    }
}
