// Stand-in written from the program's callers: BRITEVEX.Machines.Components.Currency.BinGoldFishRoamingWildStoppedIconReplacer is used here
// but not held by this program: machine 490's stopped-view replacer; each source icon of the response (by its index in the source
// list) shows as the target icon at the same index.
using System;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Components.Currency
{
    public class BinGoldFishRoamingWildStoppedIconReplacer : IIconReplacer
    {
        private readonly int[] _responseReplacementSource;
        private readonly int[] _responseReplacementTarget;

        public BinGoldFishRoamingWildStoppedIconReplacer(int[] responseReplacementSource, int[] responseReplacementTarget, int engineIndex)
        {
            _responseReplacementSource = responseReplacementSource;
            _responseReplacementTarget = responseReplacementTarget;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var replaced = false;
            foreach (var reel in iconReplaceContext.ViewReels)
            {
                for (var line = 0; line < reel.Count; line++)
                {
                    var index = Array.IndexOf(_responseReplacementSource, reel[line]);
                    if (index < 0)
                        continue;
                    reel[line] = _responseReplacementTarget[index];
                    replaced = true;
                }
            }

            return replaced;
        }
    }
}
