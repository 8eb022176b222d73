/*
 * Configures respin data for game 518; it passes false to the base constructor and narrows when
 * the random sound plays.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;

namespace BRITEVEX.Machines.Games.Game518.Slot.RespinFeature;

internal class WitchinWinsCashSlotRespinFeatureDataBuilder : CashSlotRespinFeatureDataBuilder
{
    public WitchinWinsCashSlotRespinFeatureDataBuilder()
        : base(false)
    {
    }

    protected override bool IsPlayRandomSound(bool isStart, int respinCount, int totalRespinCount, IResponseFeatureContext featureContext)
    {
        bool isRespinFinished = featureContext.CurrentResponse.Respin.IsRespinFinished;
        // The sound needs the base check to pass, plus either new sticky icons or a finished
        // respin in the current response.
        return base.IsPlayRandomSound(isStart, respinCount, totalRespinCount, featureContext)
                && (IsWinNewStickyIcons(featureContext)
            || isRespinFinished);
    }
}
