/*
 * Wraps the backends the booster bonus needs: the bonus game API for previews and plays, the
 * payment system's Bonus_booster payment page for pricing and product lookup, and the
 * second-currency services for spending and balance. Both purchase paths fetch the payment page
 * and pick the first option holding a bundle item whose "gameType" sku value matches the booster
 * type name. They then spend second currency against that option's page attribute id. Bonus game
 * calls run through an execution strategy with a null fallback, so callers get null rather than an
 * exception when the strategy handles a failure.
 */
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using Core.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SecondCurrency.Command;
using System.Threading;
using System.Linq;
using XLog;

namespace BRITEVEX.BoosterBonusEpisodes2.Services
{
    public class BoosterBonusEpisodes2Service : IBoosterBonusEpisodes2Service
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("BoosterBonusEpisodes2Service");
        private readonly BRITEVEX.SecondCurrency.API.ISecondCurrencySpendingService _currencySpendingService;
        private readonly IPaymentSystem _paymentSystem;
        private readonly IBonusGameServiceV1Api _bonusGameService;
        private readonly BRITEVEX.SecondCurrency.API.ISecondCurrencyBalanceService _balanceService;
        private readonly SF.Common.Utils.IExecutionStrategies _executionStrategies;
        private readonly AutofacExtensions.Factories.ICommandFactory _commandFactory;
        /// <summary>
        /// Replaced with a new source on every payment page request; its token is the one passed to
        /// GetPaymentPageV3.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public BoosterBonusEpisodes2Service(
            ISecondCurrencySpendingService currencySpendingService,
            ISecondCurrencyBalanceService balanceService,
            IPaymentSystem paymentSystem,
            IBonusGameServiceV1Api bonusGameService,
            IExecutionStrategies executionStrategies,
            ICommandFactory commandFactory)
        {
            _currencySpendingService = currencySpendingService;
            _balanceService = balanceService;
            _paymentSystem = paymentSystem;
            _bonusGameService = bonusGameService;
            _executionStrategies = executionStrategies;
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Spends the option's own cost through the spending service directly, with no controller
        /// involved.
        /// </summary>
        public async Task<bool> PurchaseInternalAsync(BonusGameContainer.Models.Episodes2BoosterType boosterType)
        {
            var paymentPage = await GetPaymentPage();
            var option = GetDataOption(paymentPage, boosterType);
            // When no option matches, the purchase ends with false before any currency is spent.
            if (option == null)
            {
                Logger.Log(LogLevel.Severe,
                    $"Payment page contains no valid option for boostertype {boosterType}");
                return false;
            }

            var pageAttributeId = option.pageAttributeId;

            var spendingResult = await _currencySpendingService.Purchase(
                pageAttributeId,
                option.cost,
                SecondCurrency.API.Enum.ProductCategory.NONE,
                (Payments.API.Model.CurrencyId)CurrencyId.SECOND_CURRENCY);

            // The balance is refreshed whatever the spending result, so the cached balance is
            // updated after both success and failure.
            await _balanceService.RefreshBalance(BalanceUpdateType.Immediate);

            return spendingResult.Type == SecondCurrencySpendingResultType.SUCCESS;
        }


        public async Task<BonusGameApiPreviewDto> GetGamePreview(string gameUid, bool retry = true)
        {
            // The strategy receives default(BonusGameApiPreviewDto), which is null, as the value
            // to return when it absorbs an exception; the retry flag goes straight to the bonus
            // game API.
            var getPreview = await Exec
                .AsyncBlock(() => _bonusGameService.GetGamePreview(gameUid, retry))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(BonusGameApiPreviewDto)))
                .Build();

            // A null result, whether from the API or from the fallback, is logged as severe and
            // still returned; the view controller treats it as no preview.
            if (getPreview == null)
            {
                Logger.Log(LogLevel.Severe, "Bonus game service failed to get preview from bonusGameService.");
            }

            return getPreview;
        }

        /// <summary>
        /// Unlike PurchaseInternalAsync, the price comes from the caller's cost argument and the
        /// spend runs through SecondCurrencySpendingCommand with the given controller. The
        /// command's result type is returned unchanged, or FAILED when no option matches.
        /// </summary>
        public async Task<Payments.API.Model.SecondCurrencySpendingResultType> BuyWithSecondCurrency(IControllerBase controller, double cost, BonusGameContainer.Models.Episodes2BoosterType boosterType)
        {
            var paymentPage = await GetPaymentPage();
            var option = GetDataOption(paymentPage, boosterType);
            if (option == null)
            {
                Logger.Log(LogLevel.Severe,
                    $"Payment page contains no valid option for boostertype {boosterType}");
                return Payments.API.Model.SecondCurrencySpendingResultType.FAILED;
            }

            var pageAttributeId = option.pageAttributeId;
            return await _commandFactory.Get<SecondCurrencySpendingCommand>().Execute(
                controller, 
                pageAttributeId, 
                cost, 
                SecondCurrency.API.Enum.ProductCategory.NONE, 
                (Payments.API.Model.CurrencyId)CurrencyId.SECOND_CURRENCY
            );
        }

        public async Task<BonusGameApiPlayDto> PlayBonusGame(string gameUid, int pickedItemId, bool retry = true)
        {
            // Follows the same pattern as GetGamePreview: a null play result is logged and
            // returned, so callers must check for null.
            var getPlayResult = await Exec
                .AsyncBlock(() => _bonusGameService.PlayBonusGame(gameUid, pickedItemId, retry))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(BonusGameApiPlayDto)))
                .Build();

            if (getPlayResult == null)
            {
                Logger.Log(LogLevel.Severe,
                    "Bonus game service failed to play bonus game.");
            }
            return getPlayResult;
        }
        

        /// <summary>
        /// Prices from the first option on the page, whatever its booster type; an empty option
        /// list throws InvalidOperationException instead of returning a price.
        /// </summary>
        public async Task<double> CalculatePriceAsync()
        {
            var paymentPage = await GetPaymentPage();
            var firstOption = paymentPage.options.FirstOrDefault();
            if (firstOption == null)
            {
                Logger.Log(LogLevel.Severe, "Payment page contains no options to price.");
                throw new System.InvalidOperationException("Payment page contains no options to price.");
            }
            return firstOption.cost;
        }

        public bool DoesUserNeedMoreGems(double neededGems)
        {
            // The comparison is strict: a balance of 50 with 50 gems needed returns false.
            return _balanceService.GetCurrencyBalance(CurrencyId.SECOND_CURRENCY) < neededGems;
        }
        
        private async Task<QueryPaymentPageV3Response> GetPaymentPage()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            return await _paymentSystem.GetPaymentPageV3(
                PaymentPageType.Bonus_booster,
                new System.Collections.Generic.KeyValuePair<string, string>[0],
                _cancellationTokenSource.Token);
        }


        private OptionV3 GetDataOption(QueryPaymentPageV3Response paymentPage,
            BonusGameContainer.Models.Episodes2BoosterType boosterType)
        {
            // Returns the first option, in page order, that has at least one matching bundle item,
            // or null when none has.
            return paymentPage.options.FirstOrDefault(o =>
                System.Array.Exists(o.bundle.bundleItems, b => MatchBundle(b, boosterType)));
        }

        private bool MatchBundle(OptionBundleItemV3 bundleItemData,
            BonusGameContainer.Models.Episodes2BoosterType boosterType)
        {
            // A missing "gameType" key leaves the value null, which never matches. Otherwise the
            // value's text is compared with the enum member name ignoring case, so "Abc" matches a
            // member named ABC.
            bundleItemData.skuData.TryGetValue("gameType", out var boosterTypeId);
            return boosterTypeId != null && SF.Common.Utils.TypeExtensions.EqualIgnoringCase(boosterTypeId.ToString(),
                       boosterType.ToString());
        }
        
    }
}
