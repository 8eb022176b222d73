/*
 * Holds the tag used to request the quick-buy offer panel assets.
 */
namespace BRITEVEX.QuickBuyOffer
{
	public static class QuickBuyOfferAssetTag
	{
		public const string PanelAssetsTag = "quick_buy_offer_panel";
	}
}
