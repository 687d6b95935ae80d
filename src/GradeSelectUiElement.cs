/*
 * A grade button that shows its highlight by switching its Image sprite between the sprite it
 * started with and no sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GradeSelectUiElement : MonoBehaviour {
    public Grade grade;

    public bool Selected{
        get {
            return _selected;
        }
        set {
            _selected = value;
            // backgroundImage is only captured in Start, so selecting the button before Start has
            // run sets a null sprite.
            if (value)
                GetComponent<Image>().sprite = backgroundImage;
            else
                GetComponent<Image>().sprite = null;
        }
    }
    bool _selected;

    Sprite backgroundImage;

    void Start(){
        // Remembers the sprite set up in the editor so that selecting the button can restore it
        // later.
        backgroundImage = GetComponent<Image>().sprite;
    }
}
