/*
 * Returns true only for the Apollo or Eastern free-spin engine, and only when the spin response
 * says the next spin will be the first free spin. Any other field or spin returns false.
 */
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
    public class CashSquadIconReplacerForActiveViewReels : IIconReplacer
    {
        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var wasFirstRespin = CashSquadUtils.IsNextSpinWillBeFirstFreeSpin(iconReplaceContext.SpinResponse);

            var changeBuilders = (iconReplaceContext.GameFieldId == CashSquadConstants.ApolloFsReelEngineId ||
                                  iconReplaceContext.GameFieldId == CashSquadConstants.EasternFsReelEngineId)
                                 &
                                 wasFirstRespin;

            return changeBuilders;
        }
    }
}
