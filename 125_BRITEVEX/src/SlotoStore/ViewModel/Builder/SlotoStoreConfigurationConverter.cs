/*
 * Maps configuration strings for section types, tile sizes and tile types to their enum values,
 * using three fixed dictionaries filled in the constructor. Each TryGet method is a plain
 * dictionary lookup. It returns false and the enum's default value when the string is not a key.
 * Matching is case-sensitive because the dictionaries use the default string comparer.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.ViewModel.Builder
{
    public class SlotoStoreConfigurationConverter : ISlotoStoreConfigurationConverter
    {
        private readonly Dictionary<string, SlotoStoreSectionType> _sectionTypeMap;

        private readonly Dictionary<string, SlotoStoreTileSize> _sizesMap;

        private readonly Dictionary<string, SlotoStoreTileType> _tileTypesMap;

        public SlotoStoreConfigurationConverter()
        {
            _sectionTypeMap = new Dictionary<string, SlotoStoreSectionType>
            {
                {"offers", SlotoStoreSectionType.LiveOffers},
                {"coins", SlotoStoreSectionType.Coins},
                {"gems", SlotoStoreSectionType.Gems},
                {"boosters", SlotoStoreSectionType.Boosters}
            };

            _sizesMap = new Dictionary<string, SlotoStoreTileSize>
            {
                {"large", SlotoStoreTileSize.Large},
                {"standard", SlotoStoreTileSize.Standard},
                {"small", SlotoStoreTileSize.Small}
            };

            // The grid builder picks tile builders by SupportedType, so "paymentPage.coins" and
            // "paymentPage.gems" reach the coins and gems payment page builders through CoinsPP
            // and GemsPP.
            _tileTypesMap = new Dictionary<string, SlotoStoreTileType>
            {
                {"inApp", SlotoStoreTileType.InApp},
                {"offer", SlotoStoreTileType.Offer},
                {"paymentPage.coins", SlotoStoreTileType.CoinsPP},
                {"paymentPage.gems", SlotoStoreTileType.GemsPP},
                {"booster", SlotoStoreTileType.Booster},
                {"storeBonus", SlotoStoreTileType.StoreBonus}
            };
        }

        /// <summary>
        /// A null string makes Dictionary.TryGetValue throw ArgumentNullException rather than
        /// return false; the same holds for the other two lookups.
        /// </summary>
        public bool TryGetSectionType(string sectionTypeString, out SlotoStoreSectionType sectionType)
        {
            return _sectionTypeMap.TryGetValue(sectionTypeString, out sectionType);
        }

        public bool TryGetTileSize(string tileSizeString, out SlotoStoreTileSize tileSize)
        {
            return _sizesMap.TryGetValue(tileSizeString, out tileSize);
        }

        public bool TryGetTileType(string tileTypeString, out SlotoStoreTileType tileType)
        {
            return _tileTypesMap.TryGetValue(tileTypeString, out tileType);
        }
    }
}
