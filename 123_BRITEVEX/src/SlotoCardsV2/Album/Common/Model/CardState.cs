/*
 * Holds a player's state for one card: its config, owned count, new flag, optional shiny
 * counterpart and external type. Update copies a newer count and reports whether it changed, which
 * lets SetState and AlbumState decide whether to raise their events.
 */
using System;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class CardState
    {
        public event Action<CardState> StateChanged = a => { };

        public CardState(CardConfig config, int count, bool isNew, ShinyVersionInfo shinyVersionInfo, SlotoCardType externalCardType)
        {
            Config = config;
            Count = count;
            // A card counts as new only when exactly one copy is owned. For example, isNew true
            // with count 2 gives false.
            IsNew = isNew && count == 1;
            ShinyVersionInfo = shinyVersionInfo;
            ExternalCardType = externalCardType;
        }

        public int Id => Config.Id;
        public CardConfig Config { get; }
        public int Count { get; private set; }
        public bool IsNew { get; private set; }
        /// <summary>
        /// When ShinyVersionInfo is null, the lifted comparison null &gt; 0 is false.
        /// </summary>
        public bool HasShinyVersion => ShinyVersionInfo?.ShinyCardState.Count > 0;
        public ShinyVersionInfo ShinyVersionInfo { get; }
        public SlotoCardType ExternalCardType { get; }
        public bool PossibleShinyVersion => ShinyVersionInfo != null && !HasShinyVersion && ShinyVersionInfo.IsActive;
        /// <summary>
        /// The card is an ace if either its config type or the external type is ACE.
        /// </summary>
        public bool IsAceCard => Config.Type == SlotoCardType.ACE || ExternalCardType == SlotoCardType.ACE;

        public bool Update(CardState newState)
        {
            // Only a change in count triggers an update. A different IsNew with the same count is
            // ignored, and then the method returns false.
            var isCountUpdated = Count != newState.Count;
            if (isCountUpdated)
            {
                IsNew = newState.IsNew && newState.Count == 1;
                Count = newState.Count;
            }

            return isCountUpdated;
        }
    }

    public class ShinyVersionInfo
    {
        public CardState ShinyCardState { get; }
        public bool IsActive { get; }
        
        public ShinyVersionInfo(CardState shinyCardState, bool isActive)
        {
            ShinyCardState = shinyCardState;
            IsActive = isActive;
        }
    }
}
