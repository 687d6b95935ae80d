/*
 * Marks a training canvas and gives other code a method that destroys its whole object.
 */
using UnityEngine;

public class TagTrainingCanvas : MonoBehaviour {

    public void destroy()
    {
        Destroy(this.gameObject);
    }
}
