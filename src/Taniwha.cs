using UnityEngine;

/// <summary>
/// Moves toward the CharacterController at 4 units per second.
/// </summary>
public class Taniwha : MonoBehaviour {

    Transform target;

    // Use this for initialization
    void Start()
    {
        target = FindObjectOfType<CharacterController>().transform;
    }

    // Update is called once per frame
    void Update()
    {
        float step = 4.0f * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
}
