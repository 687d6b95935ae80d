/*
 * Maps a feature to a randomly picked congratulation line. Stars and gates each have their own
 * pool, and all three rapid sizes share one pool; BonusCounter passes the result straight to the
 * notification factory.
 */
using UnityEngine;


public class BonusMessages {
	public static string getRandomBonusMessageFor (Feature feature) {
		switch(feature) {
		case(Feature.STAR):
			return getRandomBonusMessageForStars();
		case(Feature.DOWN_GATE):
			return getRandomBonusMessageForGates();
		case(Feature.SMALL_RAPID):
			return getRandomBonusMessageForRapids();
		case(Feature.MEDIUM_RAPID):
			return getRandomBonusMessageForRapids();
		case(Feature.MASSIVE_RAPID):
			return getRandomBonusMessageForRapids();
		// A feature without a pool logs its name and gets an empty string instead of an exception.
		default:
			Debug.Log ("No bonus message exists for: "+feature.ToString().ToLower());
			return string.Empty;
		}
	}
	
	static string getRandomBonusMessageForStars() {
		string[] messages = {
			"Star Smasher!",
			"Burning brightly", 
			"Twinkle Toes", 
			"Twinkle Twinkle All The Stars",
			"Super Star!",
			"Nothing but All Stars here tonight"
			};
		// Unity's integer Random.Range excludes the upper bound, so the index always stays inside
		// the array.
		return messages[Random.Range(0, messages.Length)];
	}
	
	static string getRandomBonusMessageForGates() {
		string[] messages = {
			"Gate Conquorer",
			"Olympian On Track",
			"Can Smash Any Gate",
			"Won't Stop For No Gates",
			"Expert Navigator"
			};
		return messages[Random.Range(0, messages.Length)];
	}
	
	static string getRandomBonusMessageForRapids() {
		string[] messages = {
			"Much Skillful",
			"Many Good",
			"Wow, Such Balance",
			"Has Talent",
			"So Skill",
			"Very Rapids",
			"Many Fast"
		};
		return messages[Random.Range(0, messages.Length)];
	}
}
