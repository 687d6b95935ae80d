using UnityEngine;

public class WaterMovement : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves a fixed 0.01 per frame, so the speed depends on the frame rate.
        this.transform.position += new Vector3(0, -0.01f, 0);
    }

}
