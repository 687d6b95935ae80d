using UnityEngine;

/// <summary>
/// The paddler's attributes, which grow with rewards. Each is kept in PlayerPrefs and held within
/// minimumValue to maximumValue, so a new player starts on the minimum.
/// </summary>
public class PlayerStats {
	public const float minimumValue = 1f;
	public const float maximumValue = 10f;

	private static PlayerStats instance;

	private PlayerStats(){}

	public static PlayerStats getInstance(){
		if(instance == null){ instance = new PlayerStats(); }
		return instance;
	}

	public float TurningAbility { get { return getAttribute(PlayerStatsAttributes.TURNING_ABILITY); } }
	public float Stability { get { return getAttribute(PlayerStatsAttributes.STABILITY); } }
	public float Strength { get { return getAttribute(PlayerStatsAttributes.STRENGTH); } }
	public float RollingAbility { get { return getAttribute(PlayerStatsAttributes.ROLLING_ABILITY); } }
	public float Fitness { get { return getAttribute(PlayerStatsAttributes.FITNESS); } }

	/// <summary>
	/// Animator speed of the roll: 1 on the minimum rolling ability, 2 on the maximum.
	/// </summary>
	public float RollingSpeed {
		get { return 1f + (RollingAbility - minimumValue) / (maximumValue - minimumValue); }
	}

	/// <summary>
	/// Chance that a slow impact capsizes the kayak: certain on the minimum stability, a tenth on
	/// the maximum.
	/// </summary>
	public float ProbabilityOfRolling {
		get { return minimumValue / Stability; }
	}

	public void increaseAttribute(PlayerStatsAttributes attribute, float delta){
		PlayerPrefs.SetFloat(getSaveKey(attribute), Mathf.Clamp(getAttribute(attribute) + delta, minimumValue, maximumValue));
	}

	private float getAttribute(PlayerStatsAttributes attribute){
		return PlayerPrefs.GetFloat(getSaveKey(attribute), minimumValue);
	}

	private string getSaveKey(PlayerStatsAttributes attribute){
		return "PlayerStats_" + attribute.ToString();
	}

	public override string ToString(){
		string text = "PlayerStats:";
		foreach(PlayerStatsAttributes attribute in PlayerStatsAttributesElements.getAttributes()){
			text += " " + attribute.ToString() + "(" + getAttribute(attribute) + ")";
		}
		return text;
	}
}
