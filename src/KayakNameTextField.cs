/*
 * Writes the given text into the Text component on the same object; KayakUiElement fills it.
 */
using UnityEngine;
using UnityEngine.UI;

public class KayakNameTextField : MonoBehaviour
{

    public void setText(string message)
    {
        GetComponent<Text>().text = message;
    }
}
