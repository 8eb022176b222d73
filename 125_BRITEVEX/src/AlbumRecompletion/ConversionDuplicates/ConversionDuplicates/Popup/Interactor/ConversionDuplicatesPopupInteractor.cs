/*
 * Adapts the conversion service and the dynamic assets provider for the popup presenter. Each
 * method passes the album id to a single backend call and cuts the returned DTO down to what the
 * popup needs. Availability keeps only the flag, and the preview maps stars and coins into
 * ConversionDuplicatesInfo. Conversion returns only the coin amount, after it publishes an update
 * event on the bus. RealBalance is not cached and is read from the balance every time it is
 * accessed.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AlbumRecompletion.Common.AssetsProvider;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Model;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service;
using BRITEVEX.Contracts.Balance;
using Monosyne;

#nullable enable
namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Interactor
{
    internal class ConversionDuplicatesPopupInteractor : IConversionDuplicatesPopupInteractor
    {
        private readonly IConversionDuplicatesService _service;
        private readonly IDynamicAssetsProvider _assetsProvider;
        private readonly IBalance _balance;
        private readonly IEventBusPublisher _eventBusPublisher;

        public ConversionDuplicatesPopupInteractor(
            IConversionDuplicatesService service,
            IDynamicAssetsProvider assetsProvider,
            IBalance balance,
            IEventBusPublisher eventBusPublisher)
        {
            _service = service;
            _assetsProvider = assetsProvider;
            _balance = balance;
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>
        /// Because this value is live, a caller that needs the balance from before a conversion
        /// must read it before calling ConvertDuplicates, as the presenter does.
        /// </summary>
        public double RealBalance => _balance.RealBalance;

        public async Task<bool> GetAvailability(int albumId)
        {
            var availabilityInfo = await _service.GetConversionAvailabilityInfo(albumId);
            return availabilityInfo.Available;
        }

        public async Task<ConversionDuplicatesInfo> GetConversionPreviewInfo(int albumId)
        {
            var preview = await _service.GetConversionPreview(albumId);
            return new ConversionDuplicatesInfo(preview.Stars, preview.Coins);
        }

        public async Task<double> ConvertDuplicates(int albumId)
        {
            var conversionResult = await _service.PerformConversion(albumId);
            // Only the coin amount is kept from the rewards. If the response leaves out the
            // rewards or coins object, the field stays null and this line throws.
            var balances = conversionResult.Rewards.Coins.Amount;
            // The event is published only after PerformConversion returns, so a failed conversion
            // throws before any listener is notified.
            _eventBusPublisher.PublishSimple("BRITEVEX.AlbumRecompletion", "ConversionDuplicatesUpdated");
            return balances;
        }

        public Task<Unit> DeclineConversion(int albumId)
        {
            return _service.DeclineConversion(albumId);
        }

        public Task<string> GetContentUrl(int albumId)
        {
            // The URL may be null or empty, and the presenter then shows the default content
            // instead.
            return _assetsProvider.GeConversionPopupContentUrl(albumId);
        }
    }
}
