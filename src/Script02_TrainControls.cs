/*
 * A turning drill: one straight boulder block, then nine RIGHT blocks from boringRightWithPrize.
 */
using System.Collections.Generic;

public sealed class Script02_TrainControls : RiverScript {

	public Script02_TrainControls()
		: base()
	{
	}

	protected override IEnumerable<RiverBlockProperties> GetRiverBlockProperties() {
		yield return straightRiverBlock().WithBoulders ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
		yield return boringRightWithPrize ();
	}

	/// <summary>
	/// Each call returns a new block with a STAR and a DOWN_GATE both at (5, 5), so every turn in
	/// the drill has the same layout.
	/// </summary>
	RiverBlockProperties boringRightWithPrize(){
		return new RiverBlockProperties(RiverDirection.RIGHT, false)
			.With(FeatureLocation.Create(Feature.STAR, 5,5))
			.With(FeatureLocation.Create(Feature.DOWN_GATE, 5,5));
	}
}
