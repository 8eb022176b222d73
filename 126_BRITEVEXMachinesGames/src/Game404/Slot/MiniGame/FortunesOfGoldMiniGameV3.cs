/*
 * Defines data used by this game's picker minigame. A start DTO holds a free-spins count and a
 * minimum and maximum coin prize. An initialize context extends the base picker context with a bet
 * range and a jackpot.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game404.Slot.MiniGame
{
    public class FortunesOfGoldPickerStartMinigameDto : PickerStartMinigameDto
    {
        /// <summary>
        /// The constructor takes the maximum prize before the minimum, which differs from the
        /// property order, so arguments must be passed in that order.
        /// </summary>
        public FortunesOfGoldPickerStartMinigameDto(int freeSpinsCount, double maxCoinsPrize, double minCoinsPrize)
        {
            FreeSpinsCount = freeSpinsCount;
            MinCoinsPrize = minCoinsPrize;
            MaxCoinsPrize = maxCoinsPrize;
        }

        public int FreeSpinsCount { get; private set; }

        public double MinCoinsPrize { get; private set; }

        public double MaxCoinsPrize { get; private set; }
    }

    public class PickerMinigameInitializeWithBetRangeContext : PickerMinigameInitializeContext
    {
        public readonly IBetRange BetRange;
		public readonly IJackpot Jackpot;
        /// <summary>
        /// The bet, feature triggers, dispatcher and promotion provider go to the base context, and
        /// the bet range and jackpot are kept as read-only fields for whatever consumes the
        /// context.
        /// </summary>
        public PickerMinigameInitializeWithBetRangeContext(ICompositeTotalBet compositeTotalBet, NreFeaturesTrigger[] featuresTriggers, ISlotEventDispatcher eventDispatcher, IBetRange betRange, IJackpot jackpot, IPromotionEnabledProvider promotionEnabledProvider)
            : base(compositeTotalBet, featuresTriggers, eventDispatcher, promotionEnabledProvider)
        {
            BetRange = betRange;
			Jackpot = jackpot;
        }
    }
}
