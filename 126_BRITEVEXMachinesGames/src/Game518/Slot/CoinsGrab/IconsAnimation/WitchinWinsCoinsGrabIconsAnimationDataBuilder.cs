/*
 * Turns a spin response into the model for the coins grab icons animation during respins. It
 * compares the sticky icon positions of the current and previous responses to find which icons are
 * new, and it collects coin amounts from SPIN triggers of type COINS. It takes the win total
 * either from the response itself or from delayed scatter bucks states. The resulting dto serves
 * as both the model and the view dto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Actions.BuildersResult;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Linq.Extras;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.IconsAnimation
{
    public class WitchinWinsCoinsGrabIconsAnimationDataBuilder : FeatureDataBuilderBase 
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var nextSpinWillBeFirstRespin = featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;
            var currentStickyIcons = new GetStickyIconsCommand(featureContext.CurrentResponse).GetCommandResult();
            var previousStickyIcons = new GetStickyIconsCommand(featureContext.PreviousResponse).GetCommandResult();
            // On the first respin every current sticky position counts as new; later only
            // positions that are sticky now but were not before count, e.g. current {1,2,5} and
            // previous {1,2} give {5}.
            var featureIconsPositions = nextSpinWillBeFirstRespin ? currentStickyIcons.ToList() : currentStickyIcons.Except(previousStickyIcons).ToList();
            var icons = featureContext.CurrentResponse.Icons;

            // Engine 0 is used for the first respin and engine 1 for all later ones.
            var reelEngineIndex = nextSpinWillBeFirstRespin ? 0 : 1;
            var currentFeatureIcons = icons.Where(i => featureIconsPositions.Contains(i.Position)).ToList();
            // These are the icons already held: on the first respin the current sticky ones,
            // otherwise those sticky in the previous response, always looked up among the current
            // response's icons.
            var previousFeatureIcons = icons.Where(i => nextSpinWillBeFirstRespin ? currentStickyIcons.Contains(i.Position) : previousStickyIcons.Contains(i.Position)).ToList();

            var currentIconsAmount = GetCoinsAmount(featureContext.CurrentResponse);

            AssureAwardOnJackpotWins(currentFeatureIcons, currentIconsAmount);

            var isFirstRespin = featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;
            var isLastRespin = featureContext.CurrentResponse.Respin.IsRespinFinished;
            // Rounded to a whole number with halves going away from zero, e.g. 12.5 becomes 13.
            // The last respin uses the response's WinAmount; earlier respins use the sum of COINS
            // values in delayed scatter bucks states.
            var totalWinAmount = Math.Round(isLastRespin ? featureContext.CurrentResponse.WinAmount : GetWinAmount(featureContext.CurrentResponse), MidpointRounding.AwayFromZero);

            return new WitchinWinsCoinsGrabIconsAnimationModelDto(reelEngineIndex, previousFeatureIcons, currentFeatureIcons, currentIconsAmount.AsReadOnly(), totalWinAmount, isFirstRespin, isLastRespin);
        }

        private void AssureAwardOnJackpotWins(List<ReelLinePositionIconInfo> currentFeatureIcons, IList<double> currentIconsAmount)
        {
            // Pads the amounts with zeros until there is one for each new icon, e.g. 3 icons and 1
            // amount add two zeros. When the amounts already match or outnumber the icons, the
            // count is zero or negative and nothing is added.
            var missingIconsAmount = currentFeatureIcons.Count - currentIconsAmount.Count;
            for (var i = 0; i < missingIconsAmount; ++i)
            {
                // to handle forced scatter jps in duels
                currentIconsAmount.Add(0);
            }
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The model dto is also the view dto; a model of any other type throws
            // InvalidCastException here.
            return (WitchinWinsCoinsGrabIconsAnimationModelDto)featureModelDto;
        }
        
        private static IList<double> GetCoinsAmount(SpinResponseEx response)
        {
            return response.FeaturesTrigger
                .Where(f => f.TriggerType == "SPIN" && f.WinType == FeaturesType.COINS)
                .Select(f => f.TryGetFirstFeatureTriggerValue(item => item.GetJObject()["coinsAmount"].Double()))
                .ToList();
        }

        private static double GetWinAmount(SpinResponseEx response)
        {
            return response.FeatureStates
                .Where(f => f.FeatureType == "DELAYED_SCATTER_BUCKS")
                .Select(f => f.GetFeatureStateValue("COINS", Convert.ToDouble))
                .Sum();
        }
    }
}
