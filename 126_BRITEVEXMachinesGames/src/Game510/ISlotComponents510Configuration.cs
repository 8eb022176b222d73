/*
 * Read-only configuration contract for slot game 510, with every member a getter. The slot-params
 * region holds slot params, field size, reel-to-engine mapping, fake-reel and mystery icon lists,
 * comparers, sound and icon mappings, and anticipation data. After it come wild, scatter and tall
 * icon ids, the respin popup id and the win-line delay.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;
using Monosyne;

namespace BRITEVEX.Machines.Games.Game510
{
    public interface ISlotComponents510Configuration
    {
        #region Slot params

        /// <summary>
        /// Maximum icons count
        /// </summary>
        int MaxIconsCount { get; }

        /// <summary>
        /// Current slot params
        /// </summary>
        SlotParams SlotParams { get; }

        /// <summary>
        /// Field initial size for various screen resolutions
        /// </summary>
        Size FieldSize { get; }

        /// <summary>
        /// Mapping icons with engines
        /// </summary>
        MultiEngineReelMapping[] ReelMapping { get; }

        /// <summary>
        /// Mystery target and source are read-only lists, unlike the array members, so callers
        /// cannot modify them through this type.
        /// </summary>
        IReadOnlyList<int> FakeReelsMysteryIconTarget { get; }
        
        IReadOnlyList<int> FakeReelsMysteryIconSource { get; }

        IFakeReelsConfig[] FakeReelsConfig { get; }

        GroupsIconComparerInfo[] IconComparerInfos { get; }

        /// <summary>
        /// Pair arrays allow repeated keys and preserve order, unlike a dictionary.
        /// </summary>
        KeyValuePair<int, int>[] IconSoundMapping { get; }

        KeyValuePair<int, int>[] IconMapping { get; }

        IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }

        List<GameFieldGeometryModel> GameFieldGeometry { get; }

        #endregion

        int WildIcon { get; }
        int IconsInReel { get; }
        int WildIconReplacement { get; }
        string WildCoverPatternId { get; }
        string WildCoversPath { get; }
        string PopupRespinId { get; }
        int[] ScatterIconsIds { get; }
        int WildIconStaticAnimId { get; }
        int TallIconId { get; }
        int WinlineDelay { get; }
    }
}
