/*
 * Declares get-only settings that an implementing class must supply: icon id arrays, a map from
 * int keys to int arrays, comparer infos, slot parameters, an engine count with reel mappings, and
 * string patterns and ids. Callers can still change the contents of the returned arrays and
 * dictionaries, because only the properties are read-only.
 */
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;
using System.Collections.Generic;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522 {
    public interface ISlotComponents13522Configuration {
        string WinPopupPathPattern { get; }

        Dictionary<int, int[]> FreeSpinModeIdMapping { get; }

        int[] WildIconsIds { get; }

        GroupsIconComparerInfo[] IconComparerInfos { get; }

        int[] CommonIconsIds { get; }

        int[] GameFields { get; }

        SlotParams SlotParams { get; }

        int EnginesCount { get; }

        MultiEngineReelMapping[] ReelMapping { get; }

        int[] FreeSpinModeIds { get; }

        string RandomWildSoundId { get; }

        string RandomWildHolderPattern { get; }
    }
}
