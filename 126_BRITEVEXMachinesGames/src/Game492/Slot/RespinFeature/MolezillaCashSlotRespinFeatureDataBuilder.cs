/*
 * Narrows the conditions under which the cash-slot respin feature plays its random sound.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game492.Slot.RespinFeature
{
    internal class MolezillaCashSlotRespinFeatureDataBuilder : CashSlotRespinFeatureDataBuilder
    {
        public MolezillaCashSlotRespinFeatureDataBuilder() : base(false) { }

        /// <summary>
        /// Returns true only when the base check passes and either new sticky icons were won or the
        /// respin round has finished. For example, a passing base check with no new sticky icons
        /// and an unfinished round gives false.
        /// </summary>
        protected override bool IsPlayRandomSound(bool isStart, int respinCount, int totalRespinCount,
             IResponseFeatureContext featureContext)
        {
            bool isRespinFinished = featureContext.CurrentResponse.Respin.IsRespinFinished;
            return base.IsPlayRandomSound(isStart, respinCount, totalRespinCount, featureContext) 
                   && (IsWinNewStickyIcons(featureContext) 
                   || isRespinFinished);
        }
    }
}
