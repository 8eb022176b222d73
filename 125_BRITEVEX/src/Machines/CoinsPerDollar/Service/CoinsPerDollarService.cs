/*
 * Works out a coins-per-dollar ratio for one of three sources: the featured payment page, the
 * active personal offer, or the piggy bank. GetCoinsPerDollar picks the source by type. Each
 * source fetches its data and divides coins by cost through CalculateCoinsPerDollar, and returns
 * -1 when data is missing or a request fails. The piggy bank path keeps the piggy payment page and
 * piggy data in fields and refreshes them only when the user's experience value changes or a cache
 * is unset. The payment page path calls the piggy path first, so it can choose the featured option
 * whose cost is nearest the piggy price.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.API.Model.Const;
using BRITEVEX.PiggyBank.API.Service;
using SF.Common.UI;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.PersonalOffers.API.Service;

namespace BRITEVEX.Machines.CoinsPerDollar.Service
{
    public class CoinsPerDollarService : ICoinsPerDollarService
    {
        private readonly IPaymentSystem                 _paymentSystem;
        private readonly IUserInfoProvider              _userInfoProvider;
        private readonly IPersonalOffersService         _personalOffers;
        private readonly IPiggyBankService              _piggyBankService;
        private readonly IPaymentPageTemplateService    _paymentPageTemplateService;
        /// <summary>
        /// Experience value seen at the last successful piggy calculation; when the current value
        /// differs, the piggy data and page are fetched again.
        /// </summary>
        private string                                  _experienceCache = string.Empty;
        /// <summary>
        /// Cached piggy payment page; its first option's cost is the piggy price, and
        /// GetPaymentPage also reads it to pick the nearest featured option.
        /// </summary>
        private PaymentPage<object>                     _piggyPageCache;
        /// <summary>
        /// Cached piggy bank data, replaced only together with _piggyPageCache after both requests
        /// succeed.
        /// </summary>
        private PiggyBank.API.Model.TwoPiggiesModel            _piggyBankCache;

        private const string PiggyError = "Piggy bank data can't be retrieved!";
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(CoinsPerDollarService));
        /// <summary>
        /// Sentinel returned by every failure path in this class, including unknown types, missing
        /// data and a zero price.
        /// </summary>
        private const double NotValidCoinsPerDollar = -1;

        public CoinsPerDollarService(IPaymentSystem paymentSystem, IUserInfoProvider userInfoProvider, 
            IPersonalOffersService personalOffers, IPiggyBankService piggyBankService,
            IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentSystem              = paymentSystem;
            _userInfoProvider           = userInfoProvider;
            _personalOffers             = personalOffers;
            _piggyBankService           = piggyBankService;
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        /// <summary>
        /// Get the coins per dollars for different bundles.
        /// </summary>
        /// <param name="type">Bundle type.</param>
        /// <returns>The coin's per dollar.</returns>
        public async Task<double> GetCoinsPerDollar(CoinsPerDollarType type)
        {
            // Enum values without a case return the sentinel rather than throwing.
            switch (type)
            {
                case CoinsPerDollarType.PaymentPage:
                    return await GetPaymentPage();
                case CoinsPerDollarType.PersonalOffer:
                    return await GetPersonalOffer();
                case CoinsPerDollarType.PiggyBank:
                    return await GetPiggyBank();
                default:
                    return NotValidCoinsPerDollar;
            }
        }

        /// <summary>
        /// Caltulates Coins per dollar for Payment Page.
        /// </summary>
        /// <returns>Coins per dollar for Payment Page.</returns>
        private async Task<double> GetPaymentPage()
        {
            PaymentPage<BRITEVEX.Payments.API.Model.BonusData> paymentPage = await _paymentSystem.GetPaymentPage<BRITEVEX.Payments.API.Model.BonusData>(PaymentPageType.Featured);
            
            if (paymentPage == null)
            {
                Log.Error("Payment page data can't be retrieved!");
                return NotValidCoinsPerDollar;
            }

            // The returned ratio is discarded; the call is made only so that _piggyPageCache is
            // filled. If it fails, the cache keeps its earlier value, and if that is null the
            // default option is used below.
            await GetPiggyBank();//the request is needed to calculate the closest option in accordance with PB   
            
            // With a piggy price of 4.99 and featured options costing 1.99, 4.99 and 9.99, the
            // distances are 3, 0 and 5, so the 4.99 option is chosen.
            Option<BRITEVEX.Payments.API.Model.BonusData> option = _piggyPageCache != null
                 ? paymentPage.options.MinBy(o =>                        
                       Math.Abs(o.cost - _piggyPageCache.options[0].cost))
                 : paymentPage.options.Find(o => o.defaultOption);

            return CalculateCoinsPerDollar(option.quantity, option.cost);
        }

        /// <summary>
        /// Calculates Coins per dollar for Personal Offer.
        /// </summary>
        /// <returns>Coins per dollar for Personal Offer.</returns>
        private async Task<double> GetPersonalOffer()
        {
            var activeOffer = _personalOffers.ActiveOffer;
            
            // The offer must not be the Empty instance and must not have expired; otherwise no
            // page is requested and the sentinel is returned.
            if (activeOffer != PersonalOffers.API.Model.PersonalOfferModel.Empty && !activeOffer.HasExpired)
            {
                var paymentPage = await _paymentPageTemplateService.GetPaymentPageById(activeOffer.PaymentPageId);
                // Only the first coins benefit of the first payment option counts; with no such
                // benefit the amount is 0, so the ratio is 0 rather than the sentinel.
                long coinsAmount = paymentPage.FirstPaymentOption.GetMainBenefits<PaymentPageTemplateBenefitDataCoinsModel>().FirstOrDefault()?.Amount ?? 0;
                double price = paymentPage.FirstPaymentOption.Cost;
                return CalculateCoinsPerDollar(coinsAmount, price);
            }

            return NotValidCoinsPerDollar;
        }

        /// <summary>
        /// Calculates Coins per dollar for Piggy Bank.
        /// </summary>
        /// <returns>Coins per dollar for Piggy Bank.</returns>
        private async Task<double> GetPiggyBank()
        {
            // The data is fetched again when the experience value has changed since the last
            // success or either cache is unset.
            if (_experienceCache != _userInfoProvider.Experience 
                || _piggyPageCache == null || _piggyBankCache == null)
            {               
                var piggyBankTask = _piggyBankService.RefreshPiggyBank();
                var piggyPageTask = _paymentSystem.GetPaymentPageForPiggy();
                // Both requests run at once; WhenAll rethrows when either faults, so the exception
                // is caught here and the fault check below decides the result.
                try
                {
                    await Task.WhenAll(piggyBankTask, piggyPageTask);
                }
                catch (Exception)
                {
                    // Handled by the fault check below.
                }

                // Both tasks must finish without a fault. If either one fails, the old caches stay
                // as they were and the sentinel is returned.
                if (piggyBankTask.IsCompleted && !piggyBankTask.IsFaulted
                    && piggyPageTask.IsCompleted && !piggyPageTask.IsFaulted)
                {
                    _piggyPageCache = piggyPageTask.Result;
                    // The piggy data is read from the service's Data property after the refresh,
                    // not from the task.
                    _piggyBankCache = _piggyBankService.Data;
                }
                else
                {
                    Log.Error($"{PiggyError} : can't get Piggy data or Payment Page!");
                    return NotValidCoinsPerDollar;
                }
            }

            // The requests can succeed and still deliver null data, which is caught here before
            // the division.
            if (_piggyPageCache != null && _piggyBankCache != null)
            {
                // The experience value is recorded only on this path. A failed or null fetch
                // therefore leaves it unchanged, and the next call fetches again.
                _experienceCache = _userInfoProvider.Experience;
                // For example, 3000 total coins and a first option costing 2.99 give about 1003.3
                // coins per dollar.
                return CalculateCoinsPerDollar(_piggyBankCache.TotalCoins, _piggyPageCache.options[0].cost);                
            }
            else
            {
                Log.Error($"{PiggyError} : Piggy data is null!");
                return NotValidCoinsPerDollar;
            }
        }

        /// <summary>
        /// Calculates Coins per dollar amount for a given item.
        /// </summary>
        /// <param name="amount">Item amount.</param>
        /// <param name="price">Item price.</param>
        /// <returns>Coins per dollar amount.</returns>
        private double CalculateCoinsPerDollar(double amount, double price)
        {
            // Only an exact zero price is rejected, which also covers negative zero; any other
            // price, however small, is divided.
            if (price.Equals(0))
            {
                Log.Error("Item price can't be zero");
                return NotValidCoinsPerDollar;
            }

            // For example, 5000 coins for 4.99 gives about 1002 coins per dollar.
            return amount / price;
        }
    }
}
