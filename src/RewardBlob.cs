using System;
using UnityEngine;

/// <summary>
/// Blob of 2 objects required to create a reward for given <see cref="ChallengeBlob"/>
/// </summary>
public class RewardBlob
{
		public string RewardText { get; private set; }

		/// <summary>
		/// Run once when the paired challenge succeeds and is rewarded.
		/// </summary>
		public Action RewardAction { get; private set; }

		public RewardBlob(string rewardText, Action rewardAction)
		{
				RewardText = rewardText;
				RewardAction = rewardAction;
		}
}
