/*
 * Puts this object's renderer on the WaterParticles sorting layer at startup.
 */
using UnityEngine;

public class WaterParticles : MonoBehaviour 
{
    private void Start()
    {
        gameObject.GetComponent<Renderer>().sortingLayerName = "WaterParticles";
    }
}
