/*
 * Moves a UI marker vertically inside its meter panel to show progress. Start records the marker's
 * starting anchored y, and updateUiLocation is then called with the fraction of progress made.
 */
using UnityEngine;

public class Meter : MonoBehaviour
{
        private RectTransform rt;

        private float startingPosition;

        private float endingPosition;

        // Use this for initialization
        void Start()
        {
                rt = gameObject.GetComponent<RectTransform>();
        
                GameObject panel = GetComponentInParent<TagMeterPanel>().gameObject;
                GameObject end = panel.GetComponentInChildren<TagUiEndPosition>().gameObject;

                Debug.Log("Position of starting thingy: " + transform.position + "  And end one: " + panel.transform.position);
                startingPosition = rt.anchoredPosition.y;
                endingPosition = 0;
        }

        protected void updateUiLocation(float percentageThrough)
        {
                Debug.Log("Starting Position: " + startingPosition + " EndingPosition: " + endingPosition + " Percentage: " +
					percentageThrough + "   Math:" + (startingPosition - (endingPosition * percentageThrough)));

                // The offset grows with the fraction as y = start - end * fraction, and x is
                // always set to 0.
                float newY = startingPosition - (endingPosition * percentageThrough);
                rt.anchoredPosition = new Vector3(0, newY, 0);
        }
}
