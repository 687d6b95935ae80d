/*
 * RiverScript turns a subclass's block list into a queue that is consumed one block at a time. The
 * constructor enqueues two plain straight blocks, then every block the subclass yields, then a
 * finish-line block, then 36 more straight blocks. nextRiverBlock dequeues in that order and
 * returns null once the queue is empty. Helper methods build straight blocks with paired BOULDERS
 * features, and Rivers exposes each script through a property.
 */
using System.Collections.Generic;

public abstract class RiverScript {
    
    private readonly Queue<RiverBlockProperties> riverBlocks = new Queue<RiverBlockProperties>();

    public RiverScript() {
        padRiverBlocks();
        // The subclass override is called from the base constructor, before any subclass
        // constructor body runs, so overrides must not depend on state set there.
        foreach (var block in GetRiverBlockProperties()) {
            riverBlocks.Enqueue(block);
        }
        riverBlocks.Enqueue(finishLineRiverBlock());
        // Eighteen rounds of two give 36 trailing straight blocks after the finish line.
        for (var i = 0; i < 18; ++i) {
            padRiverBlocks();
        }
    }

    public RiverBlockProperties nextRiverBlock() {
        return riverBlocks.Count == 0 ? null : riverBlocks.Dequeue();
    }

    protected void padRiverBlocks() {
        for (var i = 0; i < 2; ++i) {
            riverBlocks.Enqueue(straightRiverBlock());
        }
    }

    protected abstract IEnumerable<RiverBlockProperties> GetRiverBlockProperties();

    protected RiverBlockProperties straightRiverBlock() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, false);
    }

    protected RiverBlockProperties finishLineRiverBlock() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, true);
    }

    /// <summary>
    /// The start and end helpers swap the first values of the two features. Start puts 11 at 10 and
    /// 10 at 0, end does the reverse, and continue uses 10 for both. The right-side helpers mirror
    /// this with -1 and 0.
    /// </summary>
    protected RiverBlockProperties bouldersStartRiverLeft() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
            .With(FeatureLocation.Create(Feature.BOULDERS, 11f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 10f, 0f));
    }

    protected RiverBlockProperties bouldersEndRiverLeft() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
            .With(FeatureLocation.Create(Feature.BOULDERS, 10f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 11f, 0f));
    }

    protected RiverBlockProperties bouldersContinueRiverLeft() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
            .With(FeatureLocation.Create(Feature.BOULDERS, 10f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 10f, 0f));
    }

    protected RiverBlockProperties bouldersStartRiverRight() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
            .With(FeatureLocation.Create(Feature.BOULDERS, -1f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 0f));
    }

    protected RiverBlockProperties bouldersEndRiverRight() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, -1f, 0f));
    }

    protected RiverBlockProperties bouldersContinueRiverRight() {
        return new RiverBlockProperties(RiverDirection.STRAIGHT, false)
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 10f))
            .With(FeatureLocation.Create(Feature.BOULDERS, 0f, 0f));
    }
}

public static class Rivers {

    /// <summary>
    /// Each getter builds a new script, and so a new full queue, on every read, so a caller must
    /// keep the returned object to keep its place in the river.
    /// </summary>
    public static RiverScript TheHutt {
        get {
			return new TheHutt();
        }
    }

	public static RiverScript Training01_Forwards {
		get {
			return new Script01_GoForwards();
		}
	}

	public static RiverScript Training02_Turning {
		get {
			return new Script02_TrainControls();
		}
	}
}
