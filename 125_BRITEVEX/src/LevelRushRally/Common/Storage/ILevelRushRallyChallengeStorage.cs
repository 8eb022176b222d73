/*
 * Splits challenge storage in two: a read side exposing the current and succeed states as
 * read-only properties, and a mutator, below, adding the setters.
 */
using SF.Common;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.Common.Storage
{
    public interface ILevelRushRallyChallengeStorage
    {
        IReadOnlyProperty<LevelRushRallyChallengeState> CurrentChallenge { get; }
        IReadOnlyProperty<LevelRushRallyChallengeSucceedState> SucceedChallenge { get; }
    }

    /// <summary>
    /// Because the mutator extends the read interface, a consumer given only
    /// ILevelRushRallyChallengeStorage has no setters to call.
    /// </summary>
    public interface ILevelRushRallyChallengeStorageMutator : ILevelRushRallyChallengeStorage
    {
        void SetCurrentChallenge(LevelRushRallyChallengeState state);
        void SetSucceedChallenge(LevelRushRallyChallengeSucceedState state);
    }
}
