/*
 * Holds two string constants tagging the bank and its collect popup.
 */
namespace BRITEVEX.Dashes.Bank
{
    public class DashesBankAssetsTags
    {
        public const string Bank = "dashes_bank";
        public const string CollectPopup = "dashes_bank_collect_popup";
    }
}
