/*
 * Builds the extra-free-spins model from the spin response by mapping each scatter cell to the
 * extra spin amount the server reports for it. The view DTO is the same object, which is what the
 * action source casts it to.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.ExtraFreeSpins
{
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FreeSpins;

    public class SuperBucksExtraFreeSpinsFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly ISlotsComponents531Configuration _configuration;

        public SuperBucksExtraFreeSpinsFeatureDataBuilder(ISlotsComponents531Configuration configuration)
        {
            _configuration = configuration;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new SuperBucksExtraFreeSpinsFeatureModelDto(GetExtraFreeSpinIconValues(featureContext.CurrentResponse));
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // Works because the model DTO also implements IFeatureViewDto.
            return (IFeatureViewDto)featureModelDto;
        }

        private Dictionary<ReelLinePositionIconInfo, int> GetExtraFreeSpinIconValues(SpinResponseEx spinResponse)
        {
            var extraFreeSpinsIcons = new Dictionary<ReelLinePositionIconInfo, int>();

            // Only the first trigger matching all three criteria is read; any later matching
            // triggers are ignored.
            var extraSpinsTriggers = spinResponse.FeaturesTrigger
                                                 .FirstOrDefault(f => f.TriggerType == "ICON_REPLACEMENT" && f.TargetType == "COMBINATION"
                                                                      && f.WinType == FeaturesType.FreeSpins);

            // With no trigger, an empty map is returned and the animation adds no per-scatter
            // steps.
            if (extraSpinsTriggers == null)
            {
                return extraFreeSpinsIcons;
            }

            // Values that are not an NreExtraFreeSpinAmount array also yield an empty map.
            if (extraSpinsTriggers.Values is NreExtraFreeSpinAmount[] extraSpinsTriggersArray)
            {
                foreach (var trigger in extraSpinsTriggersArray)
                {
                    // First throws if no icon sits at the trigger position.
                    var iconReelInfo = spinResponse.Icons.ByPositions(trigger.position).First();
                    // Only cells holding the first configured scatter icon are kept; triggers on
                    // other icons are skipped.
                    if (_configuration.ScatterIcons[0] == iconReelInfo.IconId)
                    {
                        // Dictionary.Add throws if two triggers resolve to the same icon position.
                        extraFreeSpinsIcons.Add(iconReelInfo, trigger.value);
                    }
                }
            }

            return extraFreeSpinsIcons;
        }

        /// <summary>
        /// Same free-spin and scatter-count check that the detector uses.
        /// </summary>
        private bool IsExtraFreeSpins(SpinResponseEx spinResponse)
        {
            bool bol = spinResponse.Spin.WasFreeSpin;

            var squaresCount = spinResponse.ViewReels.SelectMany(list => list).Count(i => i == _configuration.ScatterIcons[0]);

            return bol && squaresCount >= _configuration.MinScatters && squaresCount <= _configuration.MaxScatters;
        }
    }
}
