/*
 * A practice river of twenty straight blocks, each given WithBoulders. Some add a log, medium
 * rapids or fast water, and stars from makeBlock sit at first values 2, 3, 5, 7 and 8 between
 * plain blocks. The base constructor wraps these blocks with padding and a finish line.
 */
using System.Collections.Generic;

public sealed class Script01_GoForwards : RiverScript {

	public Script01_GoForwards()
		: base()
	{
	}

	protected override IEnumerable<RiverBlockProperties> GetRiverBlockProperties() {
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders().With(new FeatureLocation (Feature.LOG, 2f, 0f));
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders().With(new FeatureLocation (Feature.MEDIUM_RAPID, 3f, 9f));
		yield return straightRiverBlock().WithBoulders();
		yield return makeBlock (2);
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		yield return makeBlock (3);
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		yield return makeBlock (5);
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders().With(new FeatureLocation (Feature.MEDIUM_RAPID, 3f, 9f));
		yield return makeBlock (7);
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		yield return makeBlock (8);
		yield return straightRiverBlock().WithBoulders().With(new FeatureLocation(Feature.RIVER_FAST, 5f, 5f));
		yield return straightRiverBlock().WithBoulders();
	}

	/// <summary>
	/// Builds a fresh straight block on each call, with one STAR at (xOffset, 1) plus boulders;
	/// makeBlock(5) puts the star at (5, 1).
	/// </summary>
	private RiverBlockProperties makeBlock(int xOffset){
		return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.STAR, xOffset, 1f))
			.WithBoulders ();
	}
}
