/*
 * Turns the current spin response into the multiplier feature's DTO by asking RobinHoodUtils which
 * of show, animate and hide apply and OR-ing the matching flags, so one spin can carry several.
 * Show and Animate both copy the spin's FreeSpinsMultiplier; Hide carries none, leaving 0 when it
 * is the only flag. The view DTO is the same object as the model DTO.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer
{
    public class RobinHoodFreeSpinMultiplayerDataBuilder : FeatureDataBuilderBase
    {
        protected readonly List<int> DynamicMultiplayerMode;
        protected readonly RobinHoodUtils RobinHoodUtils;
        protected readonly List<int> StaticMultiplayerMode;

        public RobinHoodFreeSpinMultiplayerDataBuilder(List<int> staticMultiplayerMode,
            List<int> dynamicMultiplayerMode)
        {
            StaticMultiplayerMode = staticMultiplayerMode;
            DynamicMultiplayerMode = dynamicMultiplayerMode;
            // Called from the constructor, so an override runs before any derived constructor body
            // and must not rely on derived fields.
            RobinHoodUtils = GetRobinHoodUtils();
        }

        protected virtual RobinHoodUtils GetRobinHoodUtils()
        {
            return new RobinHoodUtils();
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var result = RobinHoodFreeSpinMultiplayerState.None;
            var multiplyerValue = 0;

            if (RobinHoodUtils.NeedShowMultiplayer(featureContext))
            {
                multiplyerValue = featureContext.CurrentResponse.Spin.FreeSpinsMultiplier;
                result |= RobinHoodFreeSpinMultiplayerState.Show;
            }

            // Animate is the only check that takes the dynamic mode list.
            if (RobinHoodUtils.NeedAnimateMultiplayer(featureContext, DynamicMultiplayerMode))
            {
                multiplyerValue = featureContext.CurrentResponse.Spin.FreeSpinsMultiplier;
                result |= RobinHoodFreeSpinMultiplayerState.Animate;
            }

            if (RobinHoodUtils.NeedHideMultiplayer(featureContext))
            {
                result |= RobinHoodFreeSpinMultiplayerState.Hide;
            }

            return new RobinHoodFreeSpinMultiplayerDto(result, multiplyerValue);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (RobinHoodFreeSpinMultiplayerDto) featureModelDto;
        }
    }
}
