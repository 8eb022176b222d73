/*
 * Tracks the current and previous amount of one prize pool, along with its jackpot index, last
 * winner and version. The constructor sets both amounts equal, so the pool shows no change until
 * an update arrives. Empty uses jackpot index -1.
 */
using System;


namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotPrizePoolModel
    {
        public static readonly CommunalJackpotPrizePoolModel Empty = new CommunalJackpotPrizePoolModel(
            -1,
            0,
            string.Empty,
            string.Empty,
            string.Empty);

        public readonly int JackpotIndex;
        public readonly string LastWinnerUserId;
        public readonly string LastWinnerName;
        public readonly string Version;

        private double _oldAmount;
        private double _amount;

        public double OldAmount => _oldAmount;
        public double Amount => _amount;

        public CommunalJackpotPrizePoolModel(
            int jackpotIndex,
            double amount,
            string lastWinnerUserId,
            string lastWinnerName,
            string version)
        {
            JackpotIndex = jackpotIndex;
            _amount = amount;
            LastWinnerUserId = lastWinnerUserId;
            LastWinnerName = lastWinnerName;
            Version = version;

            _oldAmount = amount;
        }

        /// <summary>
        /// Overrides only the previous amount and leaves Amount unchanged.
        /// </summary>
        public void SetOldAmount(double oldAmount)
        {
            _oldAmount = oldAmount;
        }

        /// <summary>
        /// Shifts the current amount into OldAmount before storing the new one. For example, built
        /// with 100 and then given SetNewAmount(150), it holds OldAmount 100 and Amount 150, and a
        /// second call with 180 gives 150 and 180.
        /// </summary>
        public void SetNewAmount(double newAmount)
        {
            _oldAmount = _amount;
            _amount = newAmount;
        }
    }
}
