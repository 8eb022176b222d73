/*
 * Triggers a gems feature offer when the balance cannot cover a price, and sizes the offer to the
 * shortfall. The offer type depends on whether the ComfortZoneBasedPuzzleGemsOffer feature id is
 * enabled.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.Segmentation.API;
using static BRITEVEX.Segmentation.API.GameFeatureString;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Command
{
    internal class OpenShinyOfferCommand : IOpenShinyOfferCommand
    {
        [NotNull]
        private readonly IFeatureOfferService _offerService;
        [NotNull]
        private readonly ISecondCurrencyBalanceService _balanceService;
        [NotNull]
        private readonly IFeatureProvider _featureProvider;

        public OpenShinyOfferCommand(
            [NotNull] IFeatureOfferService offerService,
            [NotNull] ISecondCurrencyBalanceService balanceService,
            [NotNull] IFeatureProvider featureProvider
        )
        {
            _offerService = offerService;
            _balanceService = balanceService;
            _featureProvider = featureProvider;
        }
        public async Task<Unit> Execute(double price, CancellationToken token)
        {
            // The balance is read for CurrencyId.BoostMeter. With a price of 50 and a balance of
            // 30 the shortfall is 20; a balance of 50 or more gives diff <= 0, and the method
            // returns without triggering anything.
            var gemsOwned = _balanceService.GetCurrencyBalance(CurrencyId.BoostMeter);
            var diff = price - gemsOwned;
            if (diff <= 0)
                return Unit.Nothing;
            
            var featureOfferType = _featureProvider.IsFeatureIdEnabled(ComfortZoneBasedPuzzleGemsOffer)
                ? FeatureOfferType.ComfortZoneBasedPuzzleGemsOffer
                : FeatureOfferType.PuzzleGemsOffer;
            
            // The shortfall is cast to long, which drops any fractional part, so 20.7 becomes 20.
            // The trigger recorded is ElevatorMiniGameGems.
            var data = new FeatureOfferSecondCurrencyData(
                FeatureOfferTrigger.ElevatorMiniGameGems, featureOfferType, (long)diff,
                288);
            await _offerService.Trigger(data, token);
            return Unit.Nothing;
        }
    }
}
