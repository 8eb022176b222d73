/*
 * Tracks whether one jackpot type is locked for the current bet. A bet counts when its difference
 * from the eligible bet is insignificant, or significant and above zero, both at 0.01 precision.
 * An eligible bet that is itself insignificant makes every bet fail.
 */
using SF.Common.Utils;
using BRITEVEX.SagaJackpot.Enum;

namespace BRITEVEX.SagaJackpot.Model
{
    public class SagaJackpotBetLockViewModel
    {
        /// <summary>
        /// Empty uses double.MaxValue as its eligible bet, so no finite bet qualifies.
        /// </summary>
        public static SagaJackpotBetLockViewModel Empty = new SagaJackpotBetLockViewModel(SagaJackpotMiniGameType.None, double.MaxValue);

        private const double Precision = 0.01;

        private bool _isLocked;
        private double _eligibleBet;
        private readonly SagaJackpotMiniGameType _jackpotType;

        public SagaJackpotMiniGameType JackpotType => _jackpotType;
        public double EligibleBet => _eligibleBet;
        public bool IsLocked => _isLocked;

        public SagaJackpotBetLockViewModel(SagaJackpotMiniGameType jackpotType, double eligibleBet)
        {
            _jackpotType = jackpotType;
            _eligibleBet = eligibleBet;
        }

        /// <summary>
        /// Returns true only when the lock state flips. E.g. with eligible bet 5: bet 4 locks it
        /// (true), bet 6 unlocks it (true), then bet 7 leaves it unlocked (false).
        /// </summary>
        public bool HandleBetChange(double bet)
        {
            var wasLocked = _isLocked;
            _isLocked = !IsEligibleForBet(bet);
            return _isLocked != wasLocked;
        }

        public void UpdateEligibleBet(double eligibleBet)
        {
            _eligibleBet = eligibleBet;
        }

        public bool IsEligibleForBet(double bet)
        {
            return !_eligibleBet.IsInsignificant(Precision) && ((bet - _eligibleBet).IsSignificantAndMore(0, Precision) || (bet - _eligibleBet).IsInsignificant(Precision));
        }
    }
}
