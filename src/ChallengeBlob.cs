using UnityEngine;

/// <summary>
/// A collection of strings and an int described by <see cref="ChallengeBuilder.getRandomChallenge()"/>
/// </summary>
public class ChallengeBlob
{
		public string Description { get; private set; }

		public Feature Objective { get; private set; }

		public int Target { get; private set; }

		public ChallengeBlob(string description, Feature objective, int target)
		{
				Description = description;
				Objective = objective;
				Target = target;
		}

		public ChallengeBlob(string description, Feature objective, int minTarget, int maxTarget)
		{
				Description = description;
				Objective = objective;
				// Unity's integer Random.Range excludes the maximum, so a range of 8 and 13 yields
				// a value from 8 to 12.
				Target = Random.Range(minTarget, maxTarget);
		}
}
