/*
 * Keeps the current challenge and the succeeded-challenge state in two reactive properties.
 * Readers get them as read-only properties, and writes go only through the two setter methods.
 * Both properties are created with no initial state passed.
 */
using SF.Common;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.Common.Storage
{
    public class LevelRushRallyChallengeChallengeStorage : ILevelRushRallyChallengeStorageMutator
    {
        private readonly ReactiveProperty<LevelRushRallyChallengeState> _currentChallenge;
        private readonly ReactiveProperty<LevelRushRallyChallengeSucceedState> _succeedChallenge;
        
        public LevelRushRallyChallengeChallengeStorage()
        {
            _currentChallenge = new ReactiveProperty<LevelRushRallyChallengeState>();
            _succeedChallenge = new ReactiveProperty<LevelRushRallyChallengeSucceedState>();
        }
        
        /// <summary>
        /// The same objects are returned under their read-only interfaces, so a property a caller
        /// holds reflects later Set calls.
        /// </summary>
        public IReadOnlyProperty<LevelRushRallyChallengeState> CurrentChallenge => _currentChallenge;
        public IReadOnlyProperty<LevelRushRallyChallengeSucceedState> SucceedChallenge => _succeedChallenge;

        public void SetCurrentChallenge(LevelRushRallyChallengeState state)
        {
            _currentChallenge.Set(state);
        }
        
        public void SetSucceedChallenge(LevelRushRallyChallengeSucceedState state)
        {
            _succeedChallenge.Set(state);
        }
    }
}
