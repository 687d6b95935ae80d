using UnityEngine;

/// <summary>
/// Very simple controller for player's lungs. Only maintains the air that the player has in their lungs.
/// </summary>
public class Air : MonoBehaviour
{
    public float air;

    public float maxAir = 3.5f;

	/// <summary>
	/// Fitness stretches lung capacity, e.g. Fitness 5 gives 3.5 + 1 = 4.5.
	/// </summary>
	void Start()
    {
        maxAir += PlayerStats.getInstance().Fitness / 5f;
        air = maxAir;
        this.gameObject.name = "AirManager";
	}

    /// <summary>
    /// Always subtracts airLost, even when the result is false; false once air reaches zero or
    /// below.
    /// </summary>
    public bool isOkay(float airLost)
    {
        air -= airLost;
        if (air <= 0)
        {
            return false;
        }
        return true;
    }
}
