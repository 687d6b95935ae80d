using System;
using UnityEngine;

/// <summary>
/// Represents a single Challenges that can be made by a user for a single upgrade.
/// </summary>
public class Challenge : MonoBehaviour, IChallenge
{
		/// <summary>
		/// Key under which this challenge is stored in player preferences; nothing shown here ever
		/// assigns it.
		/// </summary>
		public string PlayerPrefId { get; private set; }
		private string _description;
		public string Description
		{
				get 
				{ 
						// Substitutes at read time, so "Collect NN stars" with a Target of 20
						// reads "Collect 20 stars".
						return _description.Replace("NN", Target.ToString());
				}
				private set
				{
						_description = value;
				}
		}
		public bool Succeeded { get; private set; }
		public bool PlayerRewarded { get; private set; }
		public Feature Objective { get; private set; }
		public int Target { get; private set; }
		public Action RewardAction { get; private set; }
		public string RewardMessage { get; private set; }
	
		/// <summary>
		/// Each challenge lives on its own new GameObject named "Challenge", so it stays in the
		/// scene until destroyed.
		/// </summary>
		public static Challenge initialize(string description, Feature objective, int target, Action rewardAction, string rewardMessage)
		{
				Challenge challenge = new GameObject().AddComponent<Challenge>();
				challenge.name = "Challenge";
				challenge.setup(description, objective, target, rewardAction, rewardMessage);
				return challenge;
		}

		public static Challenge initialize(ChallengeBlob challenge, RewardBlob reward)
		{
				return initialize(challenge.Description, challenge.Objective, challenge.Target, reward.RewardAction, reward.RewardText);
		}

		/// <summary>
		/// Sets up this instance. 
		/// </summary>
		/// <param name="description">Description, NN is replaced by the target.</param>
		/// <param name="feature">Objective.</param>
		/// <param name="target">Target.</param>
		/// <param name="rewardAction">Reward action.</param>
		/// <param name="rewardMessage">Reward message.</param>
		private void setup(string description, Feature feature, int target, Action rewardAction, string rewardMessage)
		{
				Description = description;
				Objective = feature;
				Target = target;
				RewardAction = rewardAction;
				RewardMessage = rewardMessage;
				PlayerRewarded = false;
		}

		private void setup(ChallengeBlob challenge, RewardBlob reward)
		{
				setup(challenge.Description, challenge.Objective, challenge.Target, reward.RewardAction, reward.RewardText);
		}

		/// <summary>
		/// Checks whether objective of challenge has been reached
		/// </summary>
		public void checkObjectiveAchieved()
		{
	
				// Compares the running total for the objective feature from Stats against Target;
				// reaching Target exactly counts as success.
				Stats stats = Stats.getInstance();
				Debug.Log("Checking whether objective has been achieved. Stats: " + stats.getAchievement(Objective)
		                  + " Challenge: " + this.ToString());
				if (stats.getAchievement(Objective) >= Target)
				{
						// Succeeded is only ever set to true here and never cleared, so a later
						// check with a lower stat cannot undo it.
						Succeeded = true;
				}
		}
	
		/// <summary>
		/// Give Reward to player if challenge was successful
		/// </summary>
		public void reward()
		{
				// Reward is issued at most once per instance, and only once Succeeded is set;
				// PlayerRewarded guards against repeated calls.
				Debug.Log("Possibly going to reward something....");
				//if the player has already been rewarded, or has not succeeded
				if (PlayerRewarded || !Succeeded)
				{
						return;
				}

				//do player reward
				RewardAction.Invoke();
		
				//show that the player has been rewarded
				NotificationFactory.generateNotifiation(RewardMessage);
				// Set only after the action and notification, so an exception in RewardAction
				// leaves the challenge unrewarded.
				PlayerRewarded = true;
		}
	
		/// <summary>
		/// Declared without override, so it hides object.ToString and is used only through a
		/// Challenge-typed reference.
		/// </summary>
		public string ToString()
		{
				return "Challenge: " + Objective.ToString() +
						" Target: " + Target +
						" Achieved: " + Succeeded + 
						" HasPlayerBeenRewarded: " + PlayerRewarded;
		}

		public string remainingUntilAchievedToString()
		{
				// With Target 20 and 12 achieved this gives 8; zero or a negative value means the
				// objective is complete.
				int remainingUntilComplete = Target - Stats.getInstance().getAchievement(Objective);
				string output = string.Empty;

				if (remainingUntilComplete <= 0)
				{
						// FeatureList.ToString throws for any feature other than stars, gates and
						// the three rapid sizes.
						output = FeatureList.ToString(Objective) + " Challenge Complete";
				}
				else
				{
						output = remainingUntilComplete + " " + FeatureList.ToString(Objective) + " remaining";
				}

				return output;
		}
}
