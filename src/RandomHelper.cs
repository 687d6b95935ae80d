/*
 * Random yes-or-no decisions. The seeded path advances a stored seed with System.Random on each
 * call and reseeds Unity's generator from it, so the same sequence of calls after resetSeed
 * repeats the same results.
 */
using UnityEngine;
using System;

public class RandomHelper {
    public static int SavedSeed = 10;

	private static int seed = 10;

	public static void resetSeed()
	{
		seed = SavedSeed;
	}

    /// <summary>
    /// Only stores the seed; draws keep using the current seed until resetSeed copies this one in.
    /// </summary>
    public static void setSeed(int newSeed)
    {
        SavedSeed = newSeed;
    }
    
	/**
	 * Probability must be >0 and <1
	 * */
    public static bool shallIDoSomething(float p, bool useSeed)
	{
		// The bounds 0 and 1 are both accepted: 0 gives true only when the draw is exactly 0, and
		// 1 always gives true.
		if (p < 0 || p > 1)
		{
			throw new UnityException("This was never intended for a probability ! >0 or <1.  Probability: " + p);

		}

        if (!useSeed)
        {
            return RandomHelper.shallIDoSomethingNow(p);
        }

        return RandomHelper.shallIDoSomethingSeeded(p);
	}

    public static float getMeRandomNumberBetween(float min, float max, bool useSeed)
    {
        if(!useSeed)
        {
            throw new UnityException("Not implemented yet");
        }
       return UnityEngine.Random.Range(min,max);
    }

	private static bool shallIDoSomethingSeeded(float p)
	{
		System.Random generator = new System.Random(seed);
		seed = generator.Next();

		// Setting Unity's global seed here also changes what any other UnityEngine.Random draw
		// returns afterwards.
		UnityEngine.Random.seed = seed;

		return shallIDoSomethingNow(p);
	}

	private static bool shallIDoSomethingUnSeeded(float p)
	{
		// Seeds from the game clock in hundredths of a second, rounded up, so a time of 1.234
		// seconds gives 124.
		int seed = Mathf.CeilToInt(Time.time * 100);
		UnityEngine.Random.seed = seed;
		return shallIDoSomethingNow(p);
	}

	/// <summary>
	/// Draws from the level's seed, so a level's river comes out the same on every run.
	/// </summary>
	public static bool shallIDoSomething(float p)
	{
		return shallIDoSomething(p, true);
	}

	private static bool shallIDoSomethingNow(float p)
	{
		float rnd = UnityEngine.Random.Range(0f, 1f);

		// Returns true when p is at least the draw: for p 0.3, a draw of 0.25 gives true and a
		// draw of 0.5 gives false.
		if(p>=rnd)
		{
			return true;
		}
		return false;
	}

}
