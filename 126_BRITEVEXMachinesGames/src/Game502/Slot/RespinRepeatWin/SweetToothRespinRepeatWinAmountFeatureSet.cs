/*
 * Plugs the SweetTooth respin repeat-win action source and the next-spin-is-respin detector into
 * the shared respin repeat-win amount feature, and passes isWays through to the base.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game502.Slot.RespinRepeatWin
{
    class SweetToothRespinRepeatWinAmountFeatureSet : RespinRepeatWinAmountFeatureSet
    {
        public SweetToothRespinRepeatWinAmountFeatureSet(bool isWays) : base(isWays) { }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SweetToothgRespinRepeatWinAmountFeatureActionSource();
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new SweetToothRespinRepeatWinDetector();
        }
    }
}
