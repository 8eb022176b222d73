/*
 * Replaces reel icons in every spin response except the start-game response. It runs a random-view
 * replacer and then a no-win-lines replacer, both for the single configured engine and with the
 * same target icons.
 */
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.Icons
{
    public class SuperBucksIconReplacer : IIconReplacer
    {
        private readonly int[] _target;
        private readonly int _engineIndex;

        public SuperBucksIconReplacer(int[] target, int engineIndex)
        {
            _target = target;
            _engineIndex = engineIndex;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var isSuccess = false;

            if (iconReplaceContext.SpinResponse is not BRITEVEX.Machines.Networking.Model.StartGameResponseEx)
            {
                var engineIndexes = new[] { _engineIndex };
                var randomViewReelsReplacer = new RandomViewReelsReplacer(_target, engineIndexes);
                randomViewReelsReplacer.TryReplaceIcons(iconReplaceContext);

                var noWinLinesIconReplacer = new NoWinLinesIconReplacer(_target, engineIndexes);
                noWinLinesIconReplacer.TryReplaceIcons(iconReplaceContext);

                // Success is reported whenever the response is not a start-game response; the two
                // replacers' own results are not checked.
                isSuccess = true;
            }

            return isSuccess;
        }
    }
}
