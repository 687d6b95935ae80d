/*
 * An Opacity property over the TextMesh colour's alpha: setting it keeps the RGB and replaces the
 * alpha, and reading it returns the mesh's current alpha.
 */
using UnityEngine;

public class TextMeshOpacity : MonoBehaviour
{
    private float _opacity = 1f;

    public float Opacity
    {
        get 
        {
            // Reads the live colour rather than _opacity, so changes made directly to the TextMesh
            // colour show up here.
            return this.gameObject.GetComponent<TextMesh>().color.a;
        }
        set 
        {
            this._opacity = value;
            this.gameObject.GetComponent<TextMesh>().color = new Color(
                this.gameObject.GetComponent<TextMesh>().color.r,
                this.gameObject.GetComponent<TextMesh>().color.g,
                this.gameObject.GetComponent<TextMesh>().color.b,
                value
                );
        }
    }
}
