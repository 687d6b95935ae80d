using UnityEngine;

public class LockRotation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        this.Update();
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the parent's z and turns it by -90 degrees; the object must have a parent.
        var parentEuler = this.transform.parent.transform.eulerAngles;
        this.gameObject.transform.localEulerAngles = new Vector3(parentEuler.x, parentEuler.y,
           -(parentEuler.z) - 90);
    }
}
