using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Responsible for managing <see cref="IChallenge"/> instances that are active for this run.
/// Allows for checking of challenge completion and reward issuing after run.
/// Wipes out challenges after run has started
/// </summary>
public class ChallengeManager
{

		private static ChallengeManager instance = null;

		private ChallengeManager()
		{
				// The list is never null after construction; resetChallengeList replaces it rather
				// than clearing it.
				resetChallengeList();
		}
	
		/// <summary>
		/// List of <see cref="IChallenge"/> instances active for this run
		/// </summary>
		/// <value>The challenges.</value>
		public List<IChallenge> challenges { get; private set; }

		public IEnumerable getChallenges()
		{
				// Hands out the live list, so callers see later additions and resets.
				return challenges;
		}

		public static ChallengeManager getInstance()
		{
				if (instance == null)
				{
						instance = new ChallengeManager();
				}
		
				return instance;
		}
		
		public void resetChallengeList()
		{
				// A new list is made, so anyone holding the old list keeps the old challenges.
				challenges = new List<IChallenge>();	
		}
		
		public void addChallenge(string description, Feature objective, int target, Action rewardAction, string rewardMessage)
		{
				Challenge challenge = Challenge.initialize(description, objective, target, rewardAction, rewardMessage);
				challenges.Add(challenge);
		}

		public void addChallenge(ChallengeBlob challengeBlob, RewardBlob rewardBlob)
		{
				Challenge challenge = Challenge.initialize(challengeBlob, rewardBlob);
				challenges.Add(challenge);
		}

		/// <summary>
		/// Checks all challenges to see whether or not they have been acheived.
		/// </summary>
		public void notifyRunComplete()
		{
				// Only updates Succeeded; no reward is given here.
				foreach (IChallenge challenge in challenges)
				{
						challenge.checkObjectiveAchieved();
				}
		}

		public void issueRunRewards()
		{
				foreach (IChallenge challenge in challenges)
				{
						// Checks again before rewarding, so this works even if notifyRunComplete
						// was never called.
						challenge.checkObjectiveAchieved();
						if (challenge.Succeeded)
						{
								// Challenge.reward guards itself, so calling this twice in a row
								// does not reward twice.
								challenge.reward();
						}
				}
		}
}
