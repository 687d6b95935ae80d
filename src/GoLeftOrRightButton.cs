/*
 * Adds a Selected state that the press and release handlers set; each change recolours the SVG
 * image and copies the value into Pressed for InputController.
 */
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;

public class GoLeftOrRightButton : GoDirButton
{
    public bool Selected
    {
        get { return _selected; }
        private set
        {
            _selected = value;
            this.setColor(Selected);
            this.Pressed = value;
        }
    }

    private bool _selected = false;
    
    public void mouseDown()
    {
        this.Selected = true;
    }

    public void mouseUp()
    {
        this.Selected = false;
    }
    
    private void setColor(bool highlighted) {
        Color backgroundColour = Color.black;
        if(!highlighted)
        {
            backgroundColour = new Color(0, 0, 0, 0.4f);
        }
        // Replaces the whole colour with black, opaque when highlighted and 0.4 alpha otherwise,
        // so any alpha set by highlightButton is overwritten.
        GetComponent<SVGImage>().color = backgroundColour;
    }
}
