/*
 * Screen-wide flags. In Collection mode only CloseButtonEnabled is true; otherwise it alone is
 * false, except that SellFarmEnabled also needs an active SELL_FARM action.
 */
namespace BRITEVEX.FarmMarketMap.UI.Models
{
    public class FarmUiGeneral
    {
        public readonly bool MoleChooseEnabled;
        public readonly bool CloseButtonEnabled;
        public readonly bool SellFarmEnabled;
        public readonly bool ShowTitle;

        public FarmUiGeneral(bool moleChooseEnabled, bool closeButtonEnabled, bool sellFarmEnabled, bool showTitle)
        {
            MoleChooseEnabled = moleChooseEnabled;
            CloseButtonEnabled = closeButtonEnabled;
            SellFarmEnabled = sellFarmEnabled;
            ShowTitle = showTitle;
        }
    }
}
