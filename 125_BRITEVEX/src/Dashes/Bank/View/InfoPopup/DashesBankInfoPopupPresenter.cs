/*
 * Fills the info popup from a bank model. It builds plural forms from the view's four template
 * texts, picks the form that matches the coins-per-point count, and writes that text and the
 * "^"-prefixed coins cap to the view.
 */
using Monosyne.Ext;
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bank.View.InfoPopup
{
    public class DashesBankInfoPopupPresenter : PresenterBase<IDashesBankInfoPopup>
    {
        private const string CoinIconSymbol = "^";

        private readonly IPluralTextStorageBuilder _pluralStorageBuilder;
        private readonly IPluralTextResolver _pluralResolver;

        public DashesBankInfoPopupPresenter(PresenterParameters parameters, IPluralTextStorageBuilder pluralStorageBuilder, IPluralTextResolver pluralResolver)
            : base(parameters)
        {
            _pluralStorageBuilder = pluralStorageBuilder;
            _pluralResolver = pluralResolver;
        }

        public void Show(DashesBankModel model)
        {
            // Rebuilt on every Show, so the resolver uses the templates the view shows at that
            // moment.
            InitPluralCoins();

            var coinsPerPointText = _pluralResolver.Resolve(model.CoinsPerPoint);
            // An empty or whitespace form falls back to "{0}", so only the number appears.
            // Example: a form "{0} coins" with CoinsPerPoint 5 gives the comma-separated 5
            // followed by " coins".
            coinsPerPointText = string.IsNullOrWhiteSpace(coinsPerPointText) ? "{0}" : coinsPerPointText;
            var coinsPerPoint = string.Format(coinsPerPointText, model.CoinsPerPoint.ToCommaSeparatedString());
            View.SetCoinsPerPoint(coinsPerPoint);
            View.SetCoinsCap(CoinIconSymbol + model.CoinsCap.ToCommaSeparatedString());
        }

        private void InitPluralCoins()
        {
            // Maps each plural category to a node: one to Coin, few to Coins_Few, many to
            // Coins_Many, other to Coins.
            var pluralStorage = _pluralStorageBuilder
                .WithOneText(View.CoinsPerPointTxtCoinText)
                .WithFewText(View.CoinsPerPointTxtCoinsFewText)
                .WithManyText(View.CoinsPerPointTxtCoinsManyText)
                .WithOtherText(View.CoinsPerPointTxtCoinsText)
                .Build();
            _pluralResolver.InitFromTextStorage(pluralStorage);
        }
    }
}
