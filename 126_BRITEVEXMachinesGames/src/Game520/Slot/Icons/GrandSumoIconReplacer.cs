/*
 * Swaps icons on one engine's view reels when that engine's game field was active for the spin. If
 * the engine switcher reports the stored engine index as active in the response, it runs the
 * GrandSumo source-to-target replace command over the context's view reels with the stored target
 * and source arrays.
 */
using BRITEVEX.Machines.Games.Game520.Slot.Commands;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game520.Slot.Icons
{
    public class GrandSumoIconReplacer : IIconReplacer
    {
        private readonly int[] _target;
        private readonly int[][] _source;
        private readonly int _engineIndex;

        public GrandSumoIconReplacer(int[] target, int[][] source, int engineIndex)
        {
            _target = target;
            _source = source;
            _engineIndex = engineIndex;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var hasWildsToReplace = false;
            if (iconReplaceContext.EngineSwitcher.WasActiveGameField(_engineIndex, iconReplaceContext.SpinResponse))
            {
                new GrandSumoReplaceIconFromSourceToTargetCommand(iconReplaceContext.ViewReels, _target, _source).Execute();
                hasWildsToReplace = true;
            }

            // True only means the command ran, not that any icon actually changed; an inactive
            // field returns false and leaves the reels untouched.
            return hasWildsToReplace;
        }
    }
}
