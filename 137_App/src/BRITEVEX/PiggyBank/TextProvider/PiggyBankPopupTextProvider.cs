using BRITEVEX.TextResources;

namespace BRITEVEX.PiggyBank.TextProvider
{
    /// <summary>
    /// The piggy popup's titles (125/PiggyBank's BuyBreakPiggyBankPopup): the app's texts for the piggy before the break
    /// and while it is being broken.
    /// </summary>
    public class PiggyBankPopupTextProvider : IPiggyBankPopupTextProvider
    {
        public string GetBreakingProcessTitleText() => AppResources.Popups_scenePiggyMoneyBox_KeepBreakingTitle;

        public string GetDefaultTitleText() => AppResources.Popups_scenePiggyMoneyBox_BreakTitle;
    }
}
