/*
 * String constants for album assets: five name and key prefixes, each ending in an underscore, and
 * two fixed asset names. The class has no behavior of its own.
 */
using BRITEVEX.SlotoCardsV2.Album.CardSets.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common
{
	public class AlbumAssetsConst
	{
		public const string cardNamAssetNamePrefix = "cardName_";
		public const string howToGetAssetNamePrefix = "howToGet_";
		public const string didYouKnowAssetNamePrefix = "didYouKnow_";
		public const string assetKeyCardInfoPrefix = "collectibles_cards_info_";
		public const string assetKeyAlbumSetPrefix = "collectibles_set_info_";
		public const string titleLogoUrlAssetName = "titleLogoUrl";
		public const string imageUrlAssetName = "imageUrl";
	}
}
