/*
 * Stores the skill level and the points towards the next level in PlayerPrefs, creating the keys
 * with level 1 and 0 points on first read. addPoints carries any excess over the current
 * requirement into following levels. The level setter ignores lower values.
 */
using UnityEngine;

public class PlayerLevel : MonoBehaviour {
	
	static string _playerOnLevelKey = "PlayerOnLevel";
	public static int PlayerOnLevel {
		get {
			if (!PlayerPrefs.HasKey(_playerOnLevelKey)) {
				PlayerPrefs.SetInt(_playerOnLevelKey, 1);
			}
			return PlayerPrefs.GetInt(_playerOnLevelKey);
		}
		set {
			if (value < PlayerOnLevel) return;
			PlayerPrefs.SetInt(_playerOnLevelKey, value);
		}
	}
	
	static string _playerLevelPointsKey = "PlayerLevelPoints";
	public static int PlayerLevelPoints {
		get {
			if (!PlayerPrefs.HasKey(_playerLevelPointsKey)) {
				PlayerPrefs.SetInt(_playerLevelPointsKey, 0);
			}
			return PlayerPrefs.GetInt(_playerLevelPointsKey);
		}
		set {
			PlayerPrefs.SetInt(_playerLevelPointsKey, value);
		}
	}
	
	public static int getPointsRequiredOnPlayerLevel() {
		return getPointsRequiredOnPlayerLevel(PlayerOnLevel);
	}

	public static int getPointsRequiredOnPlayerLevel(int level) {
		return 7000+level*1000;
	}
	
	public static void addPoints(int points) {
		if (points < 0) points = 0;
		PlayerLevelPoints+=points;
		// Only points strictly above the requirement level up. At level 1 (8000 needed), 8500
		// points gives level 2 with 500 carried over, but exactly 8000 stays at level 1.
		int extraPoints = PlayerLevelPoints>getPointsRequiredOnPlayerLevel() ? PlayerLevelPoints-getPointsRequiredOnPlayerLevel() : 0;
		if (extraPoints > 0) {
			levelUp();
			PlayerLevelPoints=0;
			addPoints(extraPoints);
		}
	}
	
	static void levelUp() {
		PlayerOnLevel++;
	}
}
