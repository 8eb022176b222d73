/*
 * Writable counterpart of the asset storage. It redeclares the same eleven read properties instead
 * of extending the read-only interface, and adds one setter for each of them. One implementation
 * can therefore expose both interfaces over the same data. Callers that only read can be handed
 * the read-only interface.
 */
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Common.Storage
{
    internal interface IElevatorMiniAssetsStorageMutable
    {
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

        /// <summary>
        /// EndGame holds one pair, so it is set from a key string and an asset string rather than
        /// from a dictionary.
        /// </summary>
        void SetEndGame(string key, string asset);

        void SetIntro(string asset);

        /// <summary>
        /// The map setters take a mutable Dictionary, while readers only ever get
        /// IReadOnlyDictionary from the properties above.
        /// </summary>
        void SetThemeBackgrounds(Dictionary<string, string> themeBackgrounds);
        void SetSceneBackgrounds(Dictionary<string, string> sceneBackgrounds);
        void SetSceneBackgroundsPerConfig(Dictionary<string, string> sceneBackgrounds);

        void SetPickZoneItemCovers(Dictionary<string, string> assets);
        void SetPickZoneItemCoversPerConfig(Dictionary<string, string> assets);

        void SetPickZoneRewards(Dictionary<string, string> rewards);

        void SetInventoryRewards(Dictionary<string, string> rewards);

        void SetTooltipsPerConfig(Dictionary<string, string> tooltips);
        void SetPopups(Dictionary<string, string> popups);
    }
}
