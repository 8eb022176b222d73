/*
 * Content of one tile: background and main benefit image streams, button color string,
 * advertisement info, typed tile info, tile type and store bonus model. Empty is a shared
 * placeholder built from the other types' Empty values.
 */
using BRITEVEX.InApp.API.Model;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;
using System.IO;

namespace BRITEVEX.SlotoStore.ViewModel.Tiles
{
    public class SlotoStoreTileContent
    {
        /// <summary>
        /// Streams in this shared instance are Stream.Null, so reads return no bytes instead of
        /// failing on a null reference.
        /// </summary>
        public static readonly SlotoStoreTileContent Empty = new SlotoStoreTileContent(Stream.Null, Stream.Null,
            string.Empty, SlotoStoreAdvertisementTileInfo.Empty, SlotoStoreTileInfoBase.Empty,
            SlotoStoreTileType.Unknown, SlotoStoreStoreBonusModel.Empty);

        public readonly Stream BgImage;
        public readonly Stream MainBenefitIcon;
        public readonly string BtnColor;
        public readonly SlotoStoreAdvertisementTileInfo AdvertisementTileInfo;
        public readonly SlotoStoreTileInfoBase Info;
        public readonly SlotoStoreTileType Type;
        public readonly SlotoStoreStoreBonusModel StoreBonusModel;

        public SlotoStoreTileContent(Stream bgImage, Stream mainBenefitIcon, string btnColor, SlotoStoreAdvertisementTileInfo advertisementTileInfo, SlotoStoreTileInfoBase info, SlotoStoreTileType type, SlotoStoreStoreBonusModel storeBonusModel)
        {
            BgImage = bgImage;
            MainBenefitIcon = mainBenefitIcon;
            BtnColor = btnColor;
            AdvertisementTileInfo = advertisementTileInfo;
            Info = info;
            Type = type;
            StoreBonusModel = storeBonusModel;
        }
    }
}
