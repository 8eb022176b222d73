/*
 * Holds constant asset tags for the bar arena, the info popup and the purchase popup.
 */
namespace BRITEVEX.Dashes.Bar
{
    public class DashesBarAssetsTags
    {
        public const string Arena = "dashes_bar_arena";
        public const string Info = "dashes_info_popup";
        public const string MaxPurchasePopup = "dashes_bar_purchase_popup";
    }
}
