/*
 * Holds one stamp card's progress, predicted bonus, parsed stamp types, current mini-game and
 * expiry, and gives a UI timer the remaining time. The expiry is fixed once in the constructor by
 * adding the given millisecond duration to the current UTC time. Remaining time therefore counts
 * down from the moment the model was built.
 */
using System;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.StampCards.Model
{
    public class StampCardModel : IUiTimerUpdaterDataProvider
    {
        public readonly int MaxStampsQuantity;
        public readonly int CurrentStampsQuantity;
        public readonly double PredictedBonusAmount;
        public readonly double BonusMultiplier;
        public readonly StampType[] StampTypes;
        public readonly StampMiniGameModel CurrentMiniGameModel;
        public readonly string GameId;
        /// <summary>
        /// Kept apart from _expirationDate so that a zero duration can still be told apart from an
        /// expiry that has passed.
        /// </summary>
        private readonly long _initialTimeToExpireMs;
        private readonly DateTime _expirationDate;

        public StampCardModel(
            int maxStampsQuantity,
            int currentStampsQuantity,
            double predictedBonusAmount,
            double bonusMultiplier,
            long timeToExpire,
            string[] stampTypes,
            StampMiniGameModel currentMiniGameModel,
            string gameId)
        {
            MaxStampsQuantity = maxStampsQuantity;
            CurrentStampsQuantity = currentStampsQuantity;
            PredictedBonusAmount = predictedBonusAmount;
            BonusMultiplier = bonusMultiplier;
            StampTypes = stampTypes?.Select(StampTypeParser.Parse).ToArray() ?? Array.Empty<StampType>();
            // If no types arrive but stamps were reached, one StampType.None is added per reached
            // stamp so the types array still matches the stamp count. For example, 3 stamps and
            // null types give [None, None, None].
            if (StampTypes.Length == 0 && CurrentStampsQuantity != 0)
                StampTypes = Enumerable.Range(0, CurrentStampsQuantity).Select(p => StampType.None).ToArray();
            _initialTimeToExpireMs = timeToExpire;
            // A null game becomes the shared Empty model, so CurrentMiniGameModel is never null.
            CurrentMiniGameModel = currentMiniGameModel ?? StampMiniGameModel.Empty;
            _expirationDate = DateTime.UtcNow + TimeSpan.FromMilliseconds(_initialTimeToExpireMs);
            GameId = gameId;
        }

        /// <summary>
        /// A zero duration means no expiry. GetRemainingTime then reports zero, because the expiry
        /// date equals the build time.
        /// </summary>
        public bool WithoutExpiration => _initialTimeToExpireMs == 0;

        public int RemainingStampsQuantity => MaxStampsQuantity - CurrentStampsQuantity;

        public int GetStampsQuantityByType(StampType type)
        {
            // Counts the matching entries. Filler None entries count as StampType.None.
            return StampTypes.Where(stampType => stampType == type).ToArray().Length;
        }

        /// <summary>
        /// Returns TimeSpan.Zero once the expiry has passed, never a negative span.
        /// </summary>
        public TimeSpan GetRemainingTime => _expirationDate < DateTime.UtcNow ? TimeSpan.Zero : _expirationDate - DateTime.UtcNow;
    }
}
