/*
 * Shows the balance of one configured second currency in the book popup's coins_txt text node. It
 * writes the current balance when a book popup is created. It rewrites the balance whenever the
 * balance service reports a change to that currency while a popup is open. SetConfig chooses the
 * currency and, optionally, a number formatter. Both subscriptions are made in the constructor and
 * removed in OnDispose.
 */
namespace BRITEVEX.PetBook.BookComponents
{
    using BRITEVEX.PetBook.Controllers;
    using BRITEVEX.SecondCurrency.API;
    using XLog;
    using System;
    using Monosyne.Common;
    using SF.Common.Logging;
    using BRITEVEX.PetBook.Models.BookComponentConfigs;
    using BRITEVEX.PetBook.View;
    using BRITEVEX.SecondCurrency.API.Enum;
    using BRITEVEX.TextValueFormatter.Implementation;
    using BRITEVEX.Payments.API.Model;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using SF.Common.UI;

    public class SecondCurrencyController : BookComponentBase<SecondCurrencyConfig>, IOptionalBookComponent
    {
        private readonly IPetBookPopupFactory _petBookPopupFactory;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private CurrencyId _currencyId;
        /// <summary>
        /// Stays null unless SecondCurrencyFormat parses to a FormatterType; SetBalance then falls
        /// back to comma separation.
        /// </summary>
        private NumberFormatter _numberFormatter;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SecondCurrencyController));

        public SecondCurrencyController(IPetBookPopupFactory petBookPopupFactory, ISecondCurrencyBalanceService balanceService)
        {
            _petBookPopupFactory = petBookPopupFactory;
            _balanceService = balanceService;
            _balanceService.OnBalanceChanged += OnUpdatedSecondCurrencyBalance;
            _petBookPopupFactory.OnPetBookPopupCreated += UpdateBalance;
        }

        public override void SetConfig(SecondCurrencyConfig config)
        {
            base.SetConfig(config);
            // The configured key is cast directly to CurrencyId; balance events for any other
            // currency are ignored.
            _currencyId = (CurrencyId)config.SecondCurrencyKey;
            // Parsing ignores case. An empty or unknown format leaves _numberFormatter unchanged.
            if (!string.IsNullOrEmpty(config.SecondCurrencyFormat) && Enum.TryParse(config.SecondCurrencyFormat, true, out FormatterType formatterType)) {
                _numberFormatter = new NumberFormatter(formatterType);
            }
        }

        private void UpdateBalance(PetBookPopup petBookPopup)
        {
            Log.Info(LogCategory.Feature, $"Init balance");
            // Runs through OnPetBookPopupCreated, before the modal is shown, using the balance
            // read from the service at that moment.
            var balance = _balanceService.GetCurrencyBalance(_currencyId);
            SetBalance(petBookPopup, balance);
        }

        private void OnUpdatedSecondCurrencyBalance(double balance, CurrencyId currencyId, BalanceUpdateType updateType)
        {
            Log.Info(LogCategory.Feature, "Update balance");
            var openedPetBookPopup = _petBookPopupFactory.GetOpenedPetBookPopup();
            // Changes to other currencies are dropped, and so are changes that arrive while no
            // book popup is open.
            if (currencyId != _currencyId) {
                return;
            }
            if (openedPetBookPopup != null) {
                SetBalance(openedPetBookPopup, balance);
            }
        }

        private void SetBalance(PetBookPopup petBookPopup, double balance)
        {
            var balanceBitmapText = petBookPopup.Scene.BfSearch<BitmapTextNode>("coins_txt");
            // A popup without coins_txt is logged at info level and left unchanged.
            if (balanceBitmapText == null) {
                Log.Info(LogCategory.Feature, "Can not find text field coins_txt");
                return;
            }

            // Example: without a formatter, a balance of 1234567 goes through
            // ToCommaSeparatedString.
            var formattedBalance = _numberFormatter == null ? balance.ToCommaSeparatedString() : _numberFormatter.Format(balance);
            balanceBitmapText.ChangeText(formattedBalance);
        }

        protected override void OnDispose()
        {
            _petBookPopupFactory.OnPetBookPopupCreated -= UpdateBalance;
            _balanceService.OnBalanceChanged -= OnUpdatedSecondCurrencyBalance;
        }
    }
}
