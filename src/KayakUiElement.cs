/*
 * One selectable kayak tile. It highlights itself in the boat's colour when its kayak is the one
 * in use. When clicked, it becomes the only highlighted tile, stores its kayak as Kayak.KayakInUse
 * and writes the kayak's name and description into the shared text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class KayakUiElement : MonoBehaviour
{
    public KayakType kayakType;
    Kayak kayak;
    bool highlighted = false;
    // Use this for initialization
    void Start()
    {
        this.kayak = Kayak.getKayak(kayakType);
        if(Kayak.equals(kayak, Kayak.KayakInUse))
        {
            this.highlighted = true;
        }
        this.displayVisualHighlight(highlighted);
        if (this.highlighted)
        {
            this.populateTextFields();
        }
    }

    public void onClick()
    {
        this.highlighted = true;
        // Clears the highlight on every other tile, so after a click only this tile shows one.
        foreach(KayakUiElement kui in GameObject.FindObjectsOfType<KayakUiElement>())
        {
            if(!Object.ReferenceEquals(kui, this))
            {
                kui.removeHighlight();
            }
        }
        this.displayVisualHighlight(true);

        Kayak.KayakInUse = Kayak.getKayak(this.kayakType);
        this.populateTextFields();
    }

    public void removeHighlight()
    {
        this.highlighted = false;
        this.displayVisualHighlight(false);
    }

    public Grade? unlocksOnGrade()
    {
        return Kayak.getKayak(this.kayakType).UnlocksOnGrade;
    }

    /// <summary>
    /// Needs the kayak that Start sets: the first child Image takes the boat colour when on and
    /// plain white when off.
    /// </summary>
    private void displayVisualHighlight(bool enabled)
    {
        Image img = this.GetComponentInChildren<Image>();
        if (enabled)
        {
            img.color = this.kayak.BoatColour;
        }
        else
        {
            img.color = Color.white;
        }
    }

    /**
     * Reports about the kayak that this element represents
     */
    private void populateTextFields()
    {
        KayakNameTextField nameField = GameObject.FindObjectOfType<KayakNameTextField>();
        nameField.setText(this.kayak.FriendlyName);

        KayakDescriptionTextField descriptionField = GameObject.FindObjectOfType<KayakDescriptionTextField>();
        // The description text is whatever Kayak.ToString returns.
        string description = this.kayak.ToString();
        descriptionField.setText(description);  
    }
}
