/*
 * Carries jackpot animation node names, already formatted by the data builder, to the action
 * source, which uses them as keys into its node cache.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;


namespace BRITEVEX.Machines.Games.Game447.Slot.JackpotPanelAnimation
{
    public class RapidChiliJackpotPanelAnimationFeatureDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IEnumerable<string> jackpotIds;

        public RapidChiliJackpotPanelAnimationFeatureDto(IEnumerable<string> jackpotIds)
        {
            this.jackpotIds = jackpotIds;
        }
    }
}
