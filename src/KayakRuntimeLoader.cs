using UnityEngine;

/// <summary>
/// Loads the actual kayak prefab based on what kayak type is in use.
/// </summary>
public class KayakRuntimeLoader : MonoBehaviour
{
	/// <summary>
	/// The boat is created as a sibling of this object and tinted with the chosen kayak's colour.
	/// </summary>
	void Start ()
    {
        var kayak = Kayak.KayakInUse;

        // A prefab name not found under Resources/Prefabs/Kayaker makes the cast below fail.
        var prefabLocation = "Prefabs/Kayaker/" + kayak.PrefabName;
        var newBoat = (GameObject)Instantiate(Resources.Load(prefabLocation));
        newBoat.transform.SetParent(transform.parent);
        newBoat.transform.localPosition = Vector3.zero;
        newBoat.transform.localEulerAngles = Vector3.zero;

        newBoat.GetComponentInChildren<SpriteRenderer>().color = kayak.BoatColour;
    }
}
