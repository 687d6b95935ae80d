using UnityEngine;

public class TagRunOverAchievedStatsStar : MonoBehaviour {
	/// <summary>
	/// Star index, starting at 1; bronze keeps star 1, silver stars 1 and 2, gold all three.
	/// </summary>
	public int number=0;
	
	void Start() {
		ScoreRating rating = RunManager.getInstance().getScoreRating();
		if (rating == ScoreRating.NONE) {
			Destroy(gameObject);
			return;
		}
		
		if (rating == ScoreRating.BRONZE && number > 1) {
			Destroy(gameObject);
			return;
		}
		
		if (rating == ScoreRating.SILVER && number > 2) {
			Destroy(gameObject);
			return;
		}
	}
}
