/*
 * At start, multiplies the force of the object's AreaEffector2D and PointEffector2D by the level's
 * water speed multiplier, scaling both when both exist.
 */
using UnityEngine;

public class WaterForceModifier : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	    this.setEffector();
	}

    private void setEffector()
    {
        AreaEffector2D ae2d = GetComponent<AreaEffector2D>();
        PointEffector2D pe2d = GetComponent<PointEffector2D>();

        var multi = Level.getInstance().levelConfiguration.WaterSpeedMultiplier;

        if (ae2d != null)
        {
            ae2d.forceMagnitude = ae2d.forceMagnitude*multi;
        }

        if (pe2d != null)
        {
            pe2d.forceMagnitude = pe2d.forceMagnitude*multi;
        }
        // Reached only after any scaling; with neither effector there was nothing to scale, and a
        // UnityException is thrown.
        if (pe2d == null && ae2d == null)
        {
            throw new UnityException("This was used badly");
        }
    }

}
