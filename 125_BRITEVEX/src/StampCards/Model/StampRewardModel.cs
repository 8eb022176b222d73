/*
 * Holds one stamp reward event. It records the stamp total, earlier and granted stamp counts,
 * multiplier, base amount, stamp types, source, expiration, and the previous and current
 * mini-games. Null mini-games are replaced with StampMiniGameModel.Empty, so both game fields are
 * never null. StampTypes and the game id are stored exactly as given.
 */
using System;
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.StampCards.Model
{
    public class StampRewardModel
    {
        public readonly int StampsAmount;
        public readonly int PreviousStamps;
        public readonly int GrantedStampsAmount;
        public readonly double BonusMultiplier;
        public readonly double BaseAmount;
        public readonly StampType[] StampTypes;
        public readonly string Source;
        public readonly StampMiniGameModel PreviousGame;
        public readonly StampMiniGameModel CurrentGame;
        public readonly string MinigameId;
        public readonly DateTime Expiration;

        public StampRewardModel(int stampsAmount, int previousStamps, int grantedStampsAmount, double bonusMultiplier,
            StampType[] stampTypes, DateTime expiration, double baseAmount = 0, string source = "",
            StampMiniGameModel previousMinigameModel = null, StampMiniGameModel currentMiniGameModel = null, string gameId = "")
        {
            BaseAmount = baseAmount;
            StampsAmount = stampsAmount;
            PreviousStamps = previousStamps;
            GrantedStampsAmount = grantedStampsAmount;
            StampTypes = stampTypes;
            BonusMultiplier = bonusMultiplier;
            PreviousGame = previousMinigameModel ?? StampMiniGameModel.Empty;
            CurrentGame = currentMiniGameModel ?? StampMiniGameModel.Empty;
            Source = source;
            Expiration = expiration;
            MinigameId = gameId;
        }

        /// <summary>
        /// A null or empty game id marks a reward with no playable mini-game. The default argument
        /// "" gives that result.
        /// </summary>
        public bool IsNotPlayableGame => string.IsNullOrEmpty(MinigameId);
        
        /// <summary>
        /// Shared sentinel. StampCardsService compares rewards against it by reference, so a new
        /// instance with the same zero values is not treated as empty.
        /// </summary>
        public static readonly StampRewardModel Empty = new StampRewardModel(0, 0, 0, 0, 
            Array.Empty<StampType>(), DateTime.MinValue);
    }
}
