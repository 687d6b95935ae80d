/*
 * Writes the given text into the first Text component found on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeItemUi : MonoBehaviour
{
		public void setText(string text)
		{
				GetComponentInChildren<Text>().text = text;
		}
}
