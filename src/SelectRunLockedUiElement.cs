/*
 * Shows or hides the lock overlay on a level tile by enabling or disabling its Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectRunLockedUiElement : MonoBehaviour {

	public void setImageVisible(bool visible){
        GetComponent<Image>().enabled = visible;
    }
}
