using UnityEngine;

/// <summary>
/// Reapplies alpha every frame, so other writes to the mesh's alpha are overwritten.
/// </summary>
public class TextMeshAlpha : MonoBehaviour
{
    public float alpha = 1f;

    private TextMesh mesh;
    // Use this for initialization
    void Start()
    {
        this.mesh = this.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        this.mesh.color = new Color(this.mesh.color.r, this.mesh.color.g, this.mesh.color.b, this.alpha);
    }
}
