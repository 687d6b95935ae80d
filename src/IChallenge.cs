/// <summary>
/// Contract for a challenge: identifiers, description, success and reward flags, a check, a reward
/// step and progress text.
/// </summary>
public interface IChallenge
{
    string PlayerPrefId { get; }
    string Description { get; }
    bool Succeeded { get; }
    bool PlayerRewarded { get; }

    void checkObjectiveAchieved();
    void reward();
    string remainingUntilAchievedToString();
}
