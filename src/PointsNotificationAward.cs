/*
 * Spawns a floating points label: instantiate loads the PointsMiniNotification prefab, sets its
 * text value and world position, and Start then puts the label's renderer on the Paddler layer,
 * shows the text and attaches a Suicide component with a two-second setting.
 */
using UnityEngine;

public class PointsNotificationAward : MonoBehaviour
{

    public string value;

    
    public static GameObject instantiate(string value, Vector3 position)
    {
        GameObject prefab = (GameObject) Resources.Load("Prefabs/UI/PointsMiniNotification/PointsMiniNotification");
        prefab.GetComponent<PointsNotificationAward>().value = value;

        GameObject instantiated = Instantiate(prefab);
        instantiated.transform.position = position;
        return instantiated;
    }

    // Use this for initialization
    void Start()
    {
       

        this.GetComponentInChildren<Renderer>().sortingOrder = 10;
        this.GetComponentInChildren<Renderer>().sortingLayerName = "Paddler";
        this.GetComponentInChildren<TextMesh>().text = this.value;

        Suicide suicide = gameObject.AddComponent<Suicide>();
        suicide.GetComponent<Suicide>().seconds = 2.0f;

    }

}
