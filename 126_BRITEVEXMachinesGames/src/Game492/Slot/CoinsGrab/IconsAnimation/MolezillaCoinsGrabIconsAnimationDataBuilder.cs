/*
 * Builds the coins-grab icon animation model from the current and previous spin responses. It
 * picks the sticky icon positions that are new this spin, the icons to show as already held, a
 * reel engine index of 0 or 1, and a coin amount. The view DTO is the same object cast back.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation
{
    public class MolezillaCoinsGrabIconsAnimationDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var nextSpinWillBeFirstRespin = featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;

            var currentStickyIcons = new GetStickyIconsCommand(featureContext.CurrentResponse).GetCommandResult();
            var previousStickyIcons = new GetStickyIconsCommand(featureContext.PreviousResponse).GetCommandResult();

            // On the first respin every current sticky position counts as new; otherwise only
            // positions not sticky before do. For example, previous {A,B} and current {A,B,C} give
            // [C].
            var featureIconsPositions = nextSpinWillBeFirstRespin
                ? currentStickyIcons.ToList()
                : currentStickyIcons.Except(previousStickyIcons).ToList();

            var reelsIcons = featureContext.CurrentResponse.Icons;

            // The index is 0 when the next spin is the first respin and 1 otherwise.
            var reelEngineIndex = nextSpinWillBeFirstRespin ? 0 : 1;

            var currentSpinIcons = reelsIcons.Where(i => featureIconsPositions.Contains(i.Position)).ToList();
            // Both icon lists come from the current response's Icons. The held set is the current
            // sticky positions on the first respin and the previous sticky positions otherwise.
            var previousSpinIcons = reelsIcons.Where(i => nextSpinWillBeFirstRespin ? currentStickyIcons.Contains(i.Position) : previousStickyIcons.Contains(i.Position)).ToList();

            var isFirstRespin = featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;
            var isLastRespin = featureContext.CurrentResponse.Respin.IsRespinFinished;
            // On the finished respin the response WinAmount is used; otherwise the coin total from
            // the feature states is used.
            var coinsAmount = isLastRespin ? featureContext.CurrentResponse.WinAmount : GetCoinsAmount(featureContext.CurrentResponse);

            return new MolezillaCoinsGrabIconsAnimationModelDto(reelEngineIndex, previousSpinIcons, currentSpinIcons, coinsAmount, isFirstRespin, isLastRespin);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The model is returned as its own view; any other model type throws
            // InvalidCastException.
            return (MolezillaCoinsGrabIconsAnimationModelDto)featureModelDto;
        }

        private static double GetCoinsAmount(SpinResponseEx response)
        {
            // This sums the COINS value of each "DELAYED_SCATTER_BUCKS" state; when there is none,
            // the sum is 0.
            return response.FeatureStates
                .Where(f => f.FeatureType == "DELAYED_SCATTER_BUCKS")
                .Select(f => f.GetFeatureStateValue("COINS", Convert.ToDouble))
                .Sum();
        }
    }
}
