/// <summary>
/// Lazily created singleton that maps a newly reached skill level to a reward. getReward picks one
/// of five rewards by level modulo 5, and each reward raises one PlayerStats attribute by 0.3 when
/// its action runs. award runs that action and returns the reward text shown beside the level.
/// </summary>
public class PlayerLevelManager {
	
	static PlayerLevelManager instance;
	
	RewardBlob reward;
	
	PlayerLevelManager() {}
	
	public static PlayerLevelManager getInstance() {
		if (instance == null) {
			instance=new PlayerLevelManager();
		}
		return instance;
	}
	
	public string award(int forLevel) {
		RewardBlob reward = getReward(forLevel);
		reward.RewardAction.Invoke();
		return reward.RewardText;
	}
	
	public RewardBlob getReward(int forLevelUnlocked) {
		// Level 7 gives 2, rolling; level 10 gives 0, stability. A negative level leaves a
		// negative remainder, which falls through to rolling. Each reward property builds a new
		// RewardBlob on every read.
		forLevelUnlocked=forLevelUnlocked % 5;
		switch (forLevelUnlocked) {
			case 0: return RewardStability;
			case 1: return RewardStrength;
			case 2: return RewardRolling;
			case 3: return RewardTurning;
			case 4: return RewardFitness;
		}
		
		return RewardRolling;
	}
	
	RewardBlob RewardStability {
		get {
			return new RewardBlob ("Stability improved!", delegate {
				PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.STABILITY, 0.3f);
			});
		}
	}
	
	RewardBlob RewardFitness {
		get {
			return new RewardBlob ("Breathing improved!", delegate {
				PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.FITNESS, 0.3f);
			});
		}
	}
	
	RewardBlob RewardStrength {
		get {
			return new RewardBlob ("Strength improved!", delegate {
				PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.STRENGTH, 0.3f);
			});
		}
	}
	
	RewardBlob RewardTurning {
		get {
			return new RewardBlob ("Agility improved!", delegate {
				PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.TURNING_ABILITY, 0.3f);
			});
		}
	}
	
	RewardBlob RewardRolling {
		get {
			return new RewardBlob ("Rolling improved!", delegate {
				PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.ROLLING_ABILITY, 0.3f);
			});
		}
	}
}
