/*
 * Supplies the skin ids, asset tag, UI configuration and selection popup type for the Lucy Casino
 * map. Each property getter builds a new array or UI configuration object on every read.
 */
namespace BRITEVEX.MyDearPuppyMap.Registration.Configuration
{
    using SF.Common.View;
    using UI.Configuration;
    using UI.View;
    using UI.View.LucyCasino;

    public class LucyCasinoMapViewConfiguration : IMapViewConfiguration
    {
        /// <summary>
        /// Public, so other code can use the same asset tag that MapAssetTag reports.
        /// </summary>
        public const string LucyCasinoMap = "lucy_casino_map";

        public int[] SkinIds => new[]
        {
            507,
            11507
        };

        public string MapAssetTag => LucyCasinoMap;

        public IMapUIConfiguration MapUIConfiguration => new LucyCasinoMapUIConfiguration();

        public IMapSelectionPopup CreateMapSelectionPopup(
            IUIFactory uiFactory)
        {
            return uiFactory.CreateAndInitialize<LucyCasinoMapSelectionPopup>();
        }

    }
}
