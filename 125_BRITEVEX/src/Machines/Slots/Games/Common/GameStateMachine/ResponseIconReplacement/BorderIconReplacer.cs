/*
 * Rewrites cells of one target reel using a paired source reel: a target icon inside an inclusive
 * id range is shifted by a fixed offset wherever the source reel holds the mask icon on the same
 * row. Both conditions are read from the spin response's reels, while results are written to the
 * context's view reels.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class BorderIconReplacer : IIconReplacer
    {
        private readonly int _targetReel;
        private readonly int _sourceReel;
        private readonly int _min;
        private readonly int _max;
        private readonly int _mask;
        private readonly int _offset;

        /// <summary>
        /// All six settings come from the config dictionary; a missing key throws when the replacer
        /// is built.
        /// </summary>
        public BorderIconReplacer(Dictionary<string, object> data)
        {
            _targetReel = data["targetReel"].Int();
            _sourceReel = data["sourceReel"].Int();
            _min = data["min"].Int();
            _max = data["max"].Int();
            _mask = data["mask"].Int();
            _offset = data["offset"].Int();
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool hasReplaces = false;

            var reel = iconReplaceContext.ViewReels[_targetReel];
            // The row count comes from the context reel, so the response's target and source reels
            // need at least as many rows. Example: min 5, max 8, mask 12, offset 100; a target
            // icon 6 whose source row holds 12 becomes 106.
            for (int i = 0; i < reel.Count; i++)
            {
                var icon = iconReplaceContext.SpinResponse.ViewReels[_targetReel][i];

                if (icon >= _min && icon <= _max && iconReplaceContext.SpinResponse.ViewReels[_sourceReel][i] == _mask)
                {
                    iconReplaceContext.ViewReels[_targetReel][i] = icon + _offset;
                    hasReplaces = true;
                }
            }
            return hasReplaces;
        }
    }
}
