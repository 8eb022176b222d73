// Stand-in: machine 474's own icon replacer before the reels stop (BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireBeforeSpinStopIconReplacer)
// is not in the tree and its caller only hands it to the anticipating reels' data builder; the plain replacer: it replaces no icon.
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public class TwoDragonsRapidFireBeforeSpinStopIconReplacer : IIconReplacer
    {
        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext) => false;
    }
}
