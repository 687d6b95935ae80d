/*
 * Describes the main river as a fixed series of 76 blocks in eight commented sections. The base
 * constructor adds two leading straight blocks, a finish line and 36 trailing ones, so
 * nextRiverBlock hands out 115 blocks in all. Most sections build a channel of paired BOULDERS
 * features at second values 10 and 0, shift their first values step by step, and add rapids, fast
 * water, gates and turns inside it. The last section raises AtSize from 1.1 to 1.4 and then holds
 * it.
 */
using System.Collections.Generic;

public sealed class TheHutt : RiverScript {

	public TheHutt()
		: base()
	{
	}

	protected override IEnumerable<RiverBlockProperties> GetRiverBlockProperties() {
		yield return straightRiverBlock().WithBoulders();

		// 20 boulder river block
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		// Left channel: a start, four continues and an end. The third continue adds a BOULDERS at
		// (9, 5), and the last continue and the end get no WithBoulders.
		yield return bouldersStartRiverLeft().WithBoulders();
		yield return bouldersContinueRiverLeft().WithBoulders();
		yield return bouldersContinueRiverLeft().WithBoulders();
		yield return bouldersContinueRiverLeft().With(FeatureLocation.Create(Feature.BOULDERS, 9f, 5f)).WithBoulders();
		yield return bouldersContinueRiverLeft();
        yield return bouldersEndRiverLeft();
		yield return straightRiverBlock().WithBoulders();

        // 20 (part 2)
        yield return bouldersStartRiverRight();
		// The pair at (0, 10) and (0, 0) repeats bouldersContinueRiverRight. It is written out
		// because that helper only builds STRAIGHT blocks and this one turns LEFT, and the next
		// three blocks keep the same pair around fast water.
		yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST, 5, 10))
		    .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 10f))
		    .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 0f));
        yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST, 5, 10))
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 0f));
		yield return new RiverBlockProperties(RiverDirection.RIGHT, false)
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 0f));
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 10, 10))
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 0f));
        yield return bouldersEndRiverRight();

        // 20 (part 3)
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 9, 10))
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 7, 5));
		// These two straight blocks carry only RIVER_MEDIUM_FAST_SMALL at (10, 5), with no
		// boulders, before the left channel starts again.
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 10, 5));
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 10, 5));
		yield return bouldersStartRiverLeft();
		yield return bouldersContinueRiverLeft();
		yield return bouldersContinueRiverLeft();
		// From here the left pair moves inward. The (10, 10)/(10, 0) of the continues becomes (9,
		// 10)/(8, 0), then (8, 10)/(7, 0) on the RIGHT block, then (7, 10)/(7, 0) on the LEFT
		// block that follows.
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 8, 0));
		// Four SMALL_RAPID features at (0, 2), (1, 4), (2, 5) and (3, 4) sit on this turning
		// block.
		yield return new RiverBlockProperties(RiverDirection.RIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 8, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 7, 0))
            .With(FeatureLocation.Create(Feature.SMALL_RAPID, 0, 2))
            .With(FeatureLocation.Create(Feature.SMALL_RAPID, 1, 4))
            .With(FeatureLocation.Create(Feature.SMALL_RAPID, 2, 5))
		    .With(FeatureLocation.Create(Feature.SMALL_RAPID, 3, 4));

        // 20 (part 4)
        yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 7, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 7, 0));
		// A second pair at (9, 10)/(9, 0) is added while the first pair keeps moving: 8/7, 7/6,
		// 6/6, then 8/8. Each of these four blocks also has RIVER_MEDIUM_FAST_SMALL at (0, 10) and
		// (0, 0).
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 8, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 7, 0))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 10))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 0));
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 7, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 6, 0))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 10))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 0));
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 6, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 6, 0))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 10))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 0));
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 8, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 8, 0))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 10))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 0, 0));
		// The pairs merge back toward 9: (8, 10)/(9, 0) here, then (9, 10)/(9, 0) for two blocks
		// and (9, 10)/(10, 0). After that, bouldersEndRiverLeft returns to (10, 10)/(11, 0).
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 8, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0));
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0));
		
		// 20 (part 5)
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 0));
		yield return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
			.With(FeatureLocation.Create(Feature.BOULDERS, 9, 10))
			.With(FeatureLocation.Create(Feature.BOULDERS, 10, 0));
	
		// 20 (part 6)
		yield return bouldersEndRiverLeft ();
		yield return straightRiverBlock();
		yield return straightRiverBlock();
		yield return straightRiverBlock();

		// One object is built here and yielded twice, so the same reference fills two queue slots,
		// and a change made through one slot would show in the other. It holds 13 SMALL_RAPID
		// features with second values from -1 to 11, plus one RIVER_MEDIUM_FAST at (8, 10).
		var busyBlock = straightRiverBlock()
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 10,11))

        	.With(FeatureLocation.Create(Feature.SMALL_RAPID, 9,10))
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 9,5))

			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 8, 10))

			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 7,3))
										
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 6, 10))

			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 5,3))
							
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 4, 10))

			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 8, -1))

			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 7,5))
						
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 6, -1))
				
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 5, 5))
							
			.With(FeatureLocation.Create(Feature.SMALL_RAPID, 4, -1))
        	
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST, 8, 10));

		yield return busyBlock;															
		yield return busyBlock;
		
		// 20 (part 7)
		yield return straightRiverBlock();
		yield return straightRiverBlock();
		// bouldersStartRiverLeft is used twice in a row, followed by two continues that add a
		// DOWN_GATE at (4, 9) and three MEDIUM_RAPID features.
		yield return bouldersStartRiverLeft();
		yield return bouldersStartRiverLeft();
		yield return bouldersContinueRiverLeft().With(FeatureLocation.Create(Feature.MEDIUM_RAPID, 7,10)).With(FeatureLocation.Create(Feature.DOWN_GATE, 4, 9));
		yield return bouldersContinueRiverLeft().With(FeatureLocation.Create(Feature.MEDIUM_RAPID, 6,3)).With(FeatureLocation.Create(Feature.MEDIUM_RAPID,0.5f,0));
		yield return straightRiverBlock();
		yield return straightRiverBlock().WithBoulders();
		
		// 20 (part 8)
		yield return straightRiverBlock().WithBoulders();
		// A LEFT and then a RIGHT block, built directly because the helpers only make STRAIGHT
		// blocks.
		yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.WithBoulders ();
		yield return new RiverBlockProperties(RiverDirection.RIGHT, false)
			.WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		// Five LEFT blocks alternate with four straight ones, all given WithBoulders.
		yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.WithBoulders ();
		yield return straightRiverBlock().WithBoulders ();
		yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.WithBoulders ();
		yield return straightRiverBlock().WithBoulders ();
		yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.WithBoulders ();
		yield return straightRiverBlock().WithBoulders ();
		yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.WithBoulders ();
		yield return straightRiverBlock().WithBoulders ();
		yield return new RiverBlockProperties(RiverDirection.LEFT, false)
			.WithBoulders ();
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		yield return straightRiverBlock().WithBoulders();
		// AtSize steps through 1.1, 1.3 and 1.4 over three blocks, and 1.4 then holds for the
		// eight closing blocks.
		yield return straightRiverBlock().WithBoulders().AtSize(1.1f);
		yield return straightRiverBlock().WithBoulders().AtSize(1.3f);
		// This block also places three RIVER_MEDIUM_FAST_SMALL features and nine Feature.BOULDER
		// entries, a member separate from BOULDERS, with second values from -6 to 10.
		yield return straightRiverBlock().WithBoulders()
			.AtSize(1.4f)
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 10, 10))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 5, 8))
			.With(FeatureLocation.Create(Feature.RIVER_MEDIUM_FAST_SMALL, 6, 0))
				.With(FeatureLocation.Create(Feature.BOULDER, 11, 10))
				.With(FeatureLocation.Create(Feature.BOULDER, 9, 10))
				.With(FeatureLocation.Create(Feature.BOULDER, 8, 8))
				.With(FeatureLocation.Create(Feature.BOULDER, 6, 7))
				.With(FeatureLocation.Create(Feature.BOULDER, 4, 4))
				.With(FeatureLocation.Create(Feature.BOULDER, 3, 0))
				.With(FeatureLocation.Create(Feature.BOULDER, 5, 0))
				.With(FeatureLocation.Create(Feature.BOULDER, 7, 0))
				.With(FeatureLocation.Create(Feature.BOULDER, 6, -6));
		yield return straightRiverBlock().WithBoulders().AtSize (1.4f);
		yield return straightRiverBlock().WithBoulders().AtSize (1.4f);
		yield return straightRiverBlock().WithBoulders().AtSize (1.4f);
		yield return straightRiverBlock().WithBoulders().AtSize (1.4f);
        yield return straightRiverBlock().WithBoulders().AtSize(1.4f);
		yield return straightRiverBlock().WithBoulders().AtSize (1.4f);
		yield return straightRiverBlock().WithBoulders().AtSize(1.4f);
		yield return straightRiverBlock().WithBoulders().AtSize(1.4f);
	}
}
