using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.DuckyStrikeFeatures.DuckyStrikeStickyIconsFeature
{
    public class DuckyStrikeStickyIconDataBuilder : FeatureDataBuilderBase
    {
        private BetManager _betManager;

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _betManager = featureInitializeContext.BetManager;
        }

        /// <summary>
        /// Builds one DTO that holds the current sticky icons, the ones added this spin, and the
        /// ones carried over from the previous response.
        /// </summary>
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var currentResponse = featureContext.CurrentResponse;
            // On the first response there is no previous one. Falling back to the current response
            // makes the bet comparison equal, so previousStickyIcons becomes the current sticky
            // icons.
            var previousResponse = featureContext.PreviousResponse ?? currentResponse;

            var currentStickyIcons = currentResponse.StickyIcons.StickyIcons;
            var currentNewStickyIcons = currentResponse.StickyIcons.NewStickyIcons;

            // Example: previous total bet 10, current 20, so the previous list is empty and no
            // previous icons are animated. If the current bet is 10 or 5, the previous response's
            // sticky icons are kept. Only a strict increase clears them.
            var previousStickyIcons = currentResponse.Bet.TotalBet > previousResponse.Bet.TotalBet
                ? new List<ReelLinePositionIconInfo>()
                : previousResponse.StickyIcons.StickyIcons;

            return new DuckyStrikeStickyIconDto(
                currentStickyIcons,
                currentNewStickyIcons,
                previousStickyIcons
            );
        }

        /// <summary>
        /// The same object serves as both model and view DTO. The cast throws if it is given any
        /// other IFeatureModelDto.
        /// </summary>
        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (DuckyStrikeStickyIconDto)featureModelDto;
        }
    }
}
