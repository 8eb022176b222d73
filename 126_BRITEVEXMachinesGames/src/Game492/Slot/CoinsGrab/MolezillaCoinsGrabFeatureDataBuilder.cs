/*
 * Extends the personal-jackpots coins-grab data builder so that the model also carries the total
 * respin count. CustomCalculateModelDto reads the "TOTAL" value of the response's
 * SUPER_TOTAL_CASH_SPINS feature trigger. It then lets the base class compute the usual coins-grab
 * model and copies every field of that model into a MolezillaCoinsGrabFeatureDto along with the
 * count. The action source casts the current view DTO back to this type to fill the end popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.TriggerProviders;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab
{
    public class MolezillaCoinsGrabFeatureDataBuilder : PersonalJackpotsCoinsGrabFeatureDataBuilder
    {
        public MolezillaCoinsGrabFeatureDataBuilder(Dictionary<int, int> iconIndexesJackpots, Dictionary<int, PersonalJackpotKeysDto> config) 
            : base(iconIndexesJackpots, config) { }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // The trigger value is converted with Convert.ToInt32, so a value such as "12" becomes
            // the integer 12.
            int totalRespins = featureContext.CurrentResponse.FeaturesTrigger
                .FirstOrDefault(f => f.WinType == FeaturesType.SUPER_TOTAL_CASH_SPINS)
                .GetFeatureTriggerValue("TOTAL", Convert.ToInt32);
            
            // The base result must be a CoinsGrabFeatureDto, or this cast throws
            // InvalidCastException.
            var prevDto = (CoinsGrabFeatureDto)base.CustomCalculateModelDto(featureContext);
            
            // The arguments are passed in the base constructor's order, followed by the count.
            // Adding a field to the base DTO means adding it here too, or the new value is lost.
            return new MolezillaCoinsGrabFeatureDto(prevDto.WinAmount, prevDto.AnimationIcons, prevDto.PositionWins,
                prevDto.GrandJackpotWinAmount, prevDto.IsRespinFeatureFinish,
                prevDto.IsCashLink, prevDto.DelayedJackpotWinAmount, prevDto.BlastWinAmount,
                totalRespins);
        }
    }

    public class MolezillaCoinsGrabFeatureDto : CoinsGrabFeatureDto
    {
        /// <summary>
        /// The respin total read from the trigger. It is shown as the spin count in the end popup.
        /// </summary>
        public readonly int TotalRespins;
        public MolezillaCoinsGrabFeatureDto(double winAmount, IReadOnlyList<ReelLinePositionIconInfo> animationIcons,
            IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWins, double grandJackpotWinAmount, bool isRespinFeatureFinish, 
            bool isCashLink, double delayedJackpotWinAmount, double blastWinAmount, int totalRespins) : 
            base(winAmount, animationIcons, positionWins, grandJackpotWinAmount, isRespinFeatureFinish, 
                isCashLink, delayedJackpotWinAmount, blastWinAmount)
        {
            TotalRespins = totalRespins;
        }
    }
}
