/*
 * Cycles the alpha of every SVGImage under this object through three saved levels. Start loads the
 * level from SaveLoadManager. Each click advances it from OFF to LIGHT to DARK and back to OFF,
 * then applies and saves it.
 */
using UnityEngine;
using SVGImporter;
using UnityEngine.UI;

public class ToggleButtonTransparancy : MonoBehaviour
{
    private Transparancy transparancy;

    // Use this for initialization
    void Start()
    {
        this.transparancy = this.loadTransparancy();
        this.setTransparancy(this.transparancy);
        
    }

    public void clicked()
    {
        this.transparancy = this.getNextTransparancyState(this.transparancy);
        this.setTransparancy(this.transparancy);
        this.saveTransparancy();
    }

    private void saveTransparancy()
    {
        // Saves the enum name, which matches the strings loadTransparancy switches on, so a saved
        // level reads back unchanged.
        SaveLoadManager.buttonTransparancy = this.transparancy.ToString();
    }
    
    private Transparancy loadTransparancy()
    {
        string loaded = SaveLoadManager.buttonTransparancy;

        switch (loaded)
        {
            case "OFF":
                return Transparancy.OFF;
            case "LIGHT":
                return Transparancy.LIGHT;
            case "DARK":
                return Transparancy.DARK;
            // Any other string, null included, falls back to DARK.
            default:
                return Transparancy.DARK;
        }
    }

    private Transparancy getNextTransparancyState(Transparancy forTransparancy)
    {
        switch (forTransparancy)
        {
            case Transparancy.OFF:
                return Transparancy.LIGHT;
            case Transparancy.LIGHT:
                return Transparancy.DARK;
            case Transparancy.DARK:
                return Transparancy.OFF;
            default:
                return Transparancy.DARK;
        }
    }

    private void setTransparancy(Transparancy setTo)
    {
        int transparancyValue = this.getTransparancyFor(setTo);

        foreach (SVGImage image in this.GetComponentsInChildren<SVGImage>())
        {
            // The values are out of 255 and only the alpha changes; LIGHT's 30 gives about 0.118.
            image.color = new Color(image.color.r, image.color.g, image.color.b, transparancyValue / 255f);
        }
    }

    private int getTransparancyFor(Transparancy forTransparancy)
    {
        switch (forTransparancy)
        {
            case Transparancy.OFF:
                return 10;
            case Transparancy.LIGHT:
                return 30;
            case Transparancy.DARK:
                return 90;
        }
        // Reached only for values outside the three handled cases, which then get 60.
        return 60;
    }
}
