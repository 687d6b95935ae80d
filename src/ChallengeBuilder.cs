/*
 * Builds random challenges by pairing a randomly chosen challenge recipe with a randomly chosen
 * reward recipe. Both kinds of recipe are kept as lists of factory delegates in one shared
 * instance that is created when first asked for. Each factory reads a property that constructs a
 * new blob, so every pick rolls a fresh target and a fresh reward delegate. getRandomChallenge
 * then turns the pair into a Challenge component on a new GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Act as a Factory for <see cref="Challenge"/> instances
/// Used within <see cref="ChallengeSelectPanel"/>
/// </summary>
public class ChallengeBuilder
{
		/// <summary>
		/// These are factories rather than stored blobs, so each pick calls the property again and
		/// re-rolls the target.
		/// </summary>
		private List<Func<ChallengeBlob>> ChallengeBlobs;
		private List<Func<RewardBlob>> RewardBlobs;
		private static ChallengeBuilder instance = null;
	
		private ChallengeBuilder()
		{
				// Challenge Blobs
				ChallengeBlobs = new List<Func<ChallengeBlob>>();
				ChallengeBlobs.Add(() => {
						return ChallengeStars;
				});

				ChallengeBlobs.Add(() => {
						return ChallengeDownGates;
				});

				// Reward Blobs
				RewardBlobs = new List<Func<RewardBlob>>();
				RewardBlobs.Add(() => {
						return RewardStability;
				});

				RewardBlobs.Add(() => {
						return RewardStrength;
				});

				RewardBlobs.Add(() => {
						return RewardTurning;
				});

				RewardBlobs.Add(() => {
						return RewardRolling;
				});
		}

		/// <summary>
		/// The instance is created on the first call and reused after that, so both factory lists
		/// are built only once.
		/// </summary>
		public static ChallengeBuilder getInstance()
		{
				if (instance == null)
				{
						instance = new ChallengeBuilder();
				}

				return instance;
		}

		public Challenge getRandomChallenge()
		{
				ChallengeBlob challengeBlob = getRandomChallengeBlob();
				RewardBlob rewardBlob = getRandomRewardBlob();

				return Challenge.initialize(challengeBlob, rewardBlob);
		}

		public ChallengeBlob getRandomChallengeBlob()
		{
				// Unity's integer Random.Range excludes its maximum, so with two factories the
				// index is 0 or 1.
				return ChallengeBlobs[Random.Range(0, ChallengeBlobs.Count)]();
		}

		public RewardBlob getRandomRewardBlob()
		{
				return RewardBlobs[Random.Range(0, RewardBlobs.Count)]();
		}

		public ChallengeBlob ChallengeDownGates
		{
				get
				{
						// The integer Random.Range in ChallengeBlob excludes its upper bound, so
						// the target is 8 to 12; Challenge later puts it in place of NN in this
						// text.
						return new ChallengeBlob("Paddle downstream through NN green gates", Feature.DOWN_GATE, 8, 13);
				}
		}

		public ChallengeBlob ChallengeStars
		{
				get
				{
						// For the same reason, the target here is 15 to 29.
						return new ChallengeBlob("Collect NN stars", Feature.STAR, 15, 30);
				}
		}

		public RewardBlob RewardStability
		{
				get
				{
						// Each reward raises one PlayerStats attribute by 0.3 when the challenge
						// invokes it.
						return new RewardBlob("Challenge succeeded! Stability improved.", () => {
								PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.STABILITY, 0.3f);
						});
				}
		}

		public RewardBlob RewardStrength
		{
				get
				{
						return new RewardBlob("Challenge succeeded! Strength improved.", () => {
								PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.STRENGTH, 0.3f);
						});
				}
		}

		public RewardBlob RewardTurning
		{
				get
				{
						return new RewardBlob("Challenge succeeded! Turning ability improved.", () => {
								PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.TURNING_ABILITY, 0.3f);
						});
				}
		}

		public RewardBlob RewardRolling
		{
				get
				{
						return new RewardBlob("Challenge succeeded! Rolling ability improved.", () => {
								PlayerStats.getInstance().increaseAttribute(PlayerStatsAttributes.ROLLING_ABILITY, 0.3f);
						});
				}
		}
}
