/*
 * Builds the coin grab icon model from the response. It keeps only icons whose IconId is in the
 * configured fast cash regular index set, in response order, and pairs them with the coin grab
 * type computed by GrandSumoSpinUtils. The view dto is the model itself, so the model type must
 * also implement IFeatureViewDto, or CustomCalculateViewDto throws InvalidCastException.
 */
using System.Linq;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimation
{
    public class GrandSumoIconsCGDataBuilder : FeatureDataBuilderBase
    {
        private readonly ISlotComponents520Configuration _configuration;

        public GrandSumoIconsCGDataBuilder(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // If no icon matches, the model gets an empty list rather than null.
            var icons = featureContext.CurrentResponse.Icons
                .Where(icon => _configuration.CashSlotContext.FastCashIconRegularIndexes.Contains(icon.IconId))
                .ToList();

            var coinGrabType = GrandSumoSpinUtils.GetCoinGrabType(featureContext.CurrentResponse, _configuration);

            return new GrandSumoIconsCGFeatureModelDto(icons, coinGrabType);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
