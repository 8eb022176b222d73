// Written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadRoamingWildStoppedIconReplacer is used here but not held by
// this program: machine 443's stopped-view replacer, as machine 490's roaming-wild one; each source icon of the response (by its index in the
// source list) shows as the target icon at the same index.
using System;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public class SpinBadRoamingWildStoppedIconReplacer : IIconReplacer
    {
        private readonly int[] _responseReplacementSource;
        private readonly int[] _responseReplacementTarget;

        public SpinBadRoamingWildStoppedIconReplacer(int[] responseReplacementSource, int[] responseReplacementTarget, int engineIndex)
        {
            _responseReplacementSource = responseReplacementSource ?? new int[0];
            _responseReplacementTarget = responseReplacementTarget ?? new int[0];
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var replaced = false;
            foreach (var reel in iconReplaceContext.ViewReels)
            {
                for (var line = 0; line < reel.Count; line++)
                {
                    var index = Array.IndexOf(_responseReplacementSource, reel[line]);
                    if (index < 0 || index >= _responseReplacementTarget.Length)
                        continue;
                    reel[line] = _responseReplacementTarget[index];
                    replaced = true;
                }
            }

            return replaced;
        }
    }
}
