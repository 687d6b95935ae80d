using UnityEngine;

/// <summary>
/// Component whose Start fetches the enclosing RunOverMenu.
/// </summary>
public class RunOverNextLevelButton : MonoBehaviour {
	void Start() {
		RunOverMenu rm = GetComponentInParent<RunOverMenu>();
	}
}
