// Written from the program's callers (CashOrSmashDataBuilder, CashOrSmashActionBuilder): the cash-or-smash bonus's models,
// their constructors' parameters in the order the data builder passes them, under the names the action builder reads.
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.CashOrSmashBonus.BonusGameContainer.Models
{
    /// <summary>A picked case: its feature (the multiplier's graphic), and the multiplier it was found to hold (Reward).</summary>
    public class PlayItem
    {
        public readonly int ItemId;
        public readonly int Feature;
        public readonly bool Selected;
        public readonly bool Active;
        public readonly int Order;
        public readonly int GroupId;
        public readonly int PreviousFeature;
        public int Reward;

        public PlayItem(int itemId, int feature, bool selected, bool active, int order, int groupId, int previousFeature)
        {
            ItemId = itemId;
            Feature = feature;
            Selected = selected;
            Active = active;
            Order = order;
            GroupId = groupId;
            PreviousFeature = previousFeature;
        }
    }

    /// <summary>The banker's offer after a round: its multiplier of the start prize (Coins), the earlier offers, and the win it pays.</summary>
    public class OfferData
    {
        public readonly int Index;
        public readonly double Coins;
        public readonly int Multiplier;
        public readonly List<double> History;
        public readonly double TotalWin;

        public OfferData(int index, double coins, int multiplier, List<double> history, double totalWin)
        {
            Index = index;
            Coins = coins;
            Multiplier = multiplier;
            History = history;
            TotalWin = totalWin;
        }
    }

    /// <summary>The keep-or-trade round: the two cases and, once played, the multiplier graphics revealed (-1 while unknown).</summary>
    public class LastRoundData
    {
        public readonly int MaxMultiplier;
        public readonly int TradeItemId;
        public readonly int TradeRewardId;
        public readonly int KeepItemId;
        public readonly int KeepRewardId;
        public readonly int DimmedRewardId;
        public readonly double Coins;
        public readonly double TotalWin;

        public LastRoundData(int maxMultiplier, int tradeItemId, int tradeRewardId, int keepItemId, int keepRewardId, int dimmedRewardId, double coins, double totalWin)
        {
            MaxMultiplier = maxMultiplier;
            TradeItemId = tradeItemId;
            TradeRewardId = tradeRewardId;
            KeepItemId = keepItemId;
            KeepRewardId = keepRewardId;
            DimmedRewardId = dimmedRewardId;
            Coins = coins;
            TotalWin = totalWin;
        }
    }

    public class CashOrSmashStartModel : MiniGameStartModel
    {
        public readonly double StartPrize;
        public readonly List<PlayItem> PickedItems;
        public readonly OfferData Offer;
        public readonly int PicksLeft;
        public readonly LastRoundData LastRoundData;
        public readonly string Type;

        public CashOrSmashStartModel(double startPrize, List<PlayItem> pickedItems, OfferData offer, int picksLeft, LastRoundData lastRoundData, string type, MiniGameStartState state) : base(state)
        {
            StartPrize = startPrize;
            PickedItems = pickedItems;
            Offer = offer;
            PicksLeft = picksLeft;
            LastRoundData = lastRoundData;
            Type = type;
        }
    }

    public class CashOrSmashClickModel : MiniGameClickModel
    {
        public readonly int RoundIndex;
        public readonly int PicksLeft;
        public readonly PlayItem SelectedItem;
        public readonly PlayItem[] PlayedItemDuringRound;
        /// <summary>No case picked in the answer: the offer was declined and the next round (or the last) begins.</summary>
        public readonly bool StartNewRound;
        public readonly OfferData Offer;
        public readonly LastRoundData LastRoundData;
        public readonly BonusGameWinDataDto WinData;

        public CashOrSmashClickModel(int roundIndex, int picksLeft, PlayItem selectedItem, PlayItem[] playedItemDuringRound, bool startNewRound,
            OfferData offer, LastRoundData lastRoundData, MiniGameClickState state, BonusGameWinDataDto winData) : base(state)
        {
            RoundIndex = roundIndex;
            PicksLeft = picksLeft;
            SelectedItem = selectedItem;
            PlayedItemDuringRound = playedItemDuringRound;
            StartNewRound = startNewRound;
            Offer = offer;
            LastRoundData = lastRoundData;
            WinData = winData;
        }
    }
}
