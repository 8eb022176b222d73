/*
 * Tracks, for each rolling-offer card, whether that card's segment is enabled for the player.
 * UpdateFeaturesConfiguration runs the segment-id command for the three option features and stores
 * FeaturesConfig as a new array in card order, and HasActiveOffer is true when any entry is true.
 * FeaturesConfig is null until the first update, so reading HasActiveOffer before then throws.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RollingOffer.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Commands;
using XLog;

namespace BRITEVEX.RollingOffer
{
    public class RollingOfferService : IRollingOfferService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RollingOfferRootController");
        
        private readonly ICommandFactory _commandFactory;
        private readonly GameFeature[] _relatedFeatureIds;

        public RollingOfferService(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
            // One segment for each card of the offer, in card order.
            _relatedFeatureIds = new[]
            {
                GameFeature.RollingOfferFirstOption, GameFeature.RollingOfferSecondOption, GameFeature.RollingOfferThirdOption
            };
        }

        public bool HasActiveOffer => FeaturesConfig.Any(x => x);
        public bool[] FeaturesConfig { get; private set; }
        
        public async Task UpdateFeaturesConfiguration()
        {
            var configuration = await _commandFactory.Get<IGetSegmentIdsCommand>().Execute(_relatedFeatureIds);
            var result = configuration.ToArray();
            
            // The enabled ids are joined so the log shows the contents of the array.
            Log.Info($"RollingOffer | Related feature ids updated! {string.Join(", ", result)}");
            
            // Example: if the command returns only RollingOfferSecondOption, FeaturesConfig
            // becomes [false, true, false]; the order of the command result and any duplicates in
            // it do not matter.
            FeaturesConfig = _relatedFeatureIds.Select(x => result.Contains(x)).ToArray();
        }
    }
}
