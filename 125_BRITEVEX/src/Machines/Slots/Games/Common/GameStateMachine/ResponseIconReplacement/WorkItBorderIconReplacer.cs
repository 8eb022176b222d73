/*
 * Adjusts the displayed target reel row by row from the response's target and source reels. It
 * then replaces a fixed icon value on reels 1 and 3 with random ones, while keeping one such icon
 * at a fixed row. It reports whether any cell was written.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class WorkItBorderIconReplacer : IIconReplacer
    {
        private readonly int _targetReel;
        private readonly int _sourceReel;
        private readonly int _min;
        private readonly int _max;
        private readonly int _mask;
        private readonly int _offset;
        private readonly Random _random = new Random();

        public WorkItBorderIconReplacer(Dictionary<string, object> data)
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
            var changed = false;
            var targetReel = iconReplaceContext.ViewReels[_targetReel];
            for (var i = 0; i < targetReel.Count; i++)
            {
                var responseIcon = iconReplaceContext.SpinResponse.ViewReels[_targetReel][i];
                // Example: with min 1, max 5, offset 10 and mask 7, a response icon 3 beside a
                // source icon 7 is shown as 13.
                if (responseIcon >= _min && responseIcon <= _max
                                         && iconReplaceContext.SpinResponse.ViewReels[_sourceReel][i] == _mask)
                {
                    iconReplaceContext.ViewReels[_targetReel][i] = responseIcon + _offset;
                    changed = true;
                }

                // Checked after the range rule, so for a value of 19 this result wins; the source
                // reel row decides between the two outputs.
                if (responseIcon == 19)
                {
                    iconReplaceContext.ViewReels[_targetReel][i] =
                        iconReplaceContext.SpinResponse.ViewReels[_sourceReel][i] == _mask ? 20 : 0;
                    changed = true;
                }
            }

            var bonus = false;
            
            for (var i = 0; i < iconReplaceContext.ViewReels[1].Count; i++)
            {
                if (iconReplaceContext.ViewReels[1][i] == 18)
                {
                    // Random.Next excludes its upper bound, so the values fall in 8 to 12.
                    iconReplaceContext.ViewReels[1][i] = _random.Next(8, 13);
                    changed = true;
                    bonus = true;
                }
            }

            // When any cell matched, row 0 of reel 1 gets the value back, whichever row it came
            // from.
            if (bonus) 
                iconReplaceContext.ViewReels[1][0] = 18;

            bonus = false;
            for (var i = 0; i < iconReplaceContext.ViewReels[3].Count; i++)
            {
                if (iconReplaceContext.ViewReels[3][i] == 18)
                {
                    iconReplaceContext.ViewReels[3][i] = _random.Next(8, 13);
                    changed = true;
                    bonus = true;
                }
            }

            // Same for reel 3, with the value restored at row 2.
            if (bonus)
                iconReplaceContext.ViewReels[3][2] = 18;

            return changed;
        }
    }
}
