/// <summary>
/// Two states telling whether the water is flowing downstream.
/// </summary>
public enum WaterDownstreamFlowStatus
{
    FLOWING,
    NOT_FLOWING
}
