/*
 * Read-only view of loaded assets: a single end game key and asset pair, the intro asset, and
 * string-to-string maps for backgrounds, pick zone covers and rewards, inventory rewards, tooltips
 * and popups.
 */
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Common.Storage
{
    internal interface IElevatorMiniAssetsStorage
    {
        /// <summary>
        /// A single pair rather than a map, so only one end game asset is held at a time.
        /// </summary>
        KeyValuePair<string, string> EndGame { get; }

        string Intro { get; }

        IReadOnlyDictionary<string, string> ThemeBackgrounds { get; }

        IReadOnlyDictionary<string, string> SceneBackgrounds { get; }

        IReadOnlyDictionary<string, string> SceneBackgroundsPerConfig { get; }

        IReadOnlyDictionary<string, string> PickZoneItemCovers { get; }

        IReadOnlyDictionary<string, string> PickZoneItemCoversPerConfig { get; }

        IReadOnlyDictionary<string, string> PickZoneRewards { get; }

        IReadOnlyDictionary<string, string> InventoryRewards { get; }

        IReadOnlyDictionary<string, string> TooltipsPerConfig { get; }

        IReadOnlyDictionary<string, string> Popups { get; }
    }
}
