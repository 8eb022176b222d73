/*
 * Turns a spin response into the list of jackpot-panel animation node names to play. Personal
 * jackpot wins are read from the response triggers, and each jackpot type is reduced to its
 * digits. That digit string is formatted into the regular-spin or free-spin pattern, depending on
 * the spin. The resulting DTO serves as both model and view data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;


namespace BRITEVEX.Machines.Games.Game447.Slot.JackpotPanelAnimation
{
    public class RapidChiliJackpotPanelAnimationFeatureDataBuilder : FeatureDataBuilderBase
    {
        private string _jackpotWinAnimForRegularSpinPattern;
        private string _jackpotWinAnimForFreeSpinPattern;

        public RapidChiliJackpotPanelAnimationFeatureDataBuilder(string jackpotWinAnimForRegularSpinPattern = null, string jackpotWinAnimForFreeSpinPattern = null)
        {
            _jackpotWinAnimForRegularSpinPattern = jackpotWinAnimForRegularSpinPattern ?? RapidChiliConstants.JackpotWinAnimForRegularSpinPattern;
            _jackpotWinAnimForFreeSpinPattern = jackpotWinAnimForFreeSpinPattern ?? RapidChiliConstants.JackpotWinAnimForFreeSpinPattern;
        }


        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // A trigger must match both the trigger type and the win type to count. Values[0] is
            // cast directly, so a matching trigger whose first value is not NrePersonalJackpotWon
            // throws InvalidCastException. The query is lazy and only runs when the foreach below
            // enumerates it.
            var jackpotIds = featureContext.CurrentResponse.FeaturesTrigger
                .ByTriggerType("PERSONAL_JACKPOT")
                .ByWinType(FeaturesType.PERSONAL_JACKPOT)
                .Select(trigger => (NrePersonalJackpotWon)trigger.Values[0])
                .Select(won => won.jackpotType);
            List<string> result = new List<string>();
            var sourcePattern = featureContext.CurrentResponse.Spin.WasRegularSpin ? _jackpotWinAnimForRegularSpinPattern : _jackpotWinAnimForFreeSpinPattern;
            foreach (var jackpotId in jackpotIds)
            {
                // The regex \D strips every non-digit, so a type such as "ab12" gives "12", and a
                // type with no digits gives an empty format argument.
                result.Add(string.Format(sourcePattern, new System.Text.RegularExpressions.Regex(@"\D").Replace(jackpotId, string.Empty)));
            }

            return new RapidChiliJackpotPanelAnimationFeatureDto(result);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
