/*
 * Base for the direction buttons: it exposes a Pressed flag that InputController polls and sets
 * the SVG image's visibility, animation frame and alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;

public class GoDirButton : MonoBehaviour
{
    public bool Pressed { get; set; }

    // Use this for initialization
    void Start()
    {
        this.Pressed = false;
    }
    
    public void setVisible(bool visible) {
        this.GetComponent<SVGImage>().enabled = visible; 
    }
    
    public void updateUiToShowPlayerCanGoStraight(bool value) {
        // Animator frame 1 is used when value is true and frame 0 otherwise; a false value also
        // dims the button to half alpha.
        this.GetComponent<SVGFrameAnimator>().frameIndex = value ? 1 : 0;
        if(!value) {
            highlightButton(false);
        }
    }
    
    public void highlightButton(bool enabled) {
        float alpha = 0.5f;
        if(enabled) {
            alpha = 1f;
        }
        SVGImage image = this.GetComponent<SVGImage>();
        // Keeps the current RGB and replaces only the alpha.
        image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
    }
}
