using UnityEngine;

/// <summary>
/// When kayaker swims, this is created until all hope is lost.
/// </summary>
public class Swimmer : MonoBehaviour
{
    /// <summary>
    /// Marker component: the camera finds the swimmer by this type and follows it.
    /// </summary>
    void Start()
    {
    }
}
