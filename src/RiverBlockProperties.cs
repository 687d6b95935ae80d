/*
 * Describes one river block: its direction, whether it holds the finish line, a size defaulting to
 * 1, its features and an optional in-game message. Builder methods change this instance and return
 * it, so calls chain, as in new RiverBlockProperties(dir).With(x).AtSize(2). Features accumulate
 * in call order, and duplicates are kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class RiverBlockProperties {
    public RiverDirection direction { get; private set; }
    public List<FeatureLocation> features { get; private set; }
    public bool finishLine { get; private set; }

    public float size { get; private set; }

    public InGameMessageContent InGameMessage { get; private set; }

    public RiverBlockProperties(RiverDirection direction, bool finishLine = false) {
        this.direction = direction;
        features = new List<FeatureLocation>();
        this.finishLine = finishLine;
        size = 1;
    }

    /// <summary>
    /// A later call replaces the earlier message rather than adding a second one.
    /// </summary>
    public RiverBlockProperties DisplayMessage(string message, InGameMessagePosition position) {
        InGameMessage = new InGameMessageContent(message, position);
        return this;
    }

    public RiverBlockProperties With(FeatureLocation featureLocation) {
        features.Add(featureLocation);
        return this;
    }

    public RiverBlockProperties AtSize(float f) {
        size = f;
        return this;
    }

    /// <summary>
    /// Adds six boulder features: the left set's three, then the right set's three.
    /// </summary>
    public RiverBlockProperties WithBoulders() {
        WithBoulders_Left();
        WithBoulders_Right();
        return this;
    }

    public RiverBlockProperties WithBoulders_Left() {
        With(FeatureLocation.Create(Feature.BOULDERS, 12, 12));
        With(FeatureLocation.Create(Feature.BOULDERS, 12, -2));
        With(FeatureLocation.Create(Feature.BOULDERS, 13, 5));
        return this;
    }

    public RiverBlockProperties WithBoulders_Right() {
        With(FeatureLocation.Create(Feature.BOULDERS, -2, -2));
        With(FeatureLocation.Create(Feature.BOULDERS, -3, 5));
        With(FeatureLocation.Create(Feature.BOULDERS, -2, 12));
        return this;
    }
}
