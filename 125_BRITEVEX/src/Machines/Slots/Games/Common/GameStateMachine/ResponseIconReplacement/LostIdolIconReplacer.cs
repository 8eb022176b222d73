/*
 * Replaces icons whose ids fall in two consecutive ranges: ids from wildMin up to wildMid become a
 * random id, and ids from wildMid up to wildMax become minID. Tests read the spin response's reels
 * while writes go to the context's reels, so a written id is never tested again.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class LostIdolIconReplacer : IIconReplacer
    {
        private readonly Random _random = new Random();
        private readonly int _wildMin;
        private readonly int _wildMid;
        private readonly int _wildMax;
        private readonly int _minID;
        private readonly int _maxID;
        private readonly int _maxRange;

        /// <summary>
        /// Every key is required; a missing one throws while the replacer is built.
        /// </summary>
        public LostIdolIconReplacer(Dictionary<string, object> data)
        {
            _wildMin = data["wildMin"].Int();
            _wildMid = data["wildMid"].Int();
            _wildMax = data["wildMax"].Int();
            _minID = data["minID"].Int();
            _maxID = data["maxID"].Int();
            _maxRange = data["maxRange"].Int();
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var hasReplaces = false;
            for (int i = 0; i < iconReplaceContext.ViewReels.Count; i++)
            {
                var reel = iconReplaceContext.ViewReels[i];
                for (int j = 0; j < reel.Count; j++)
                {
                    var icon = iconReplaceContext.SpinResponse.ViewReels[i][j];
                    if (icon >= _wildMin && icon < _wildMid)
                    {
                        // The random range is maxID inclusive to maxRange exclusive, and maxID
                        // above maxRange throws. Example: wildMin 10, wildMid 13, wildMax 16; icon
                        // 12 gets a random id, icon 13 gets minID, icon 16 is kept.
                        iconReplaceContext.ViewReels[i][j] = _random.Next(_maxID, _maxRange);
                        hasReplaces = true;
                    }
                    else if (icon >= _wildMid && icon < _wildMax)
                    {
                        iconReplaceContext.ViewReels[i][j] = _minID;
                        hasReplaces = true;
                    }
                }
            }
            return hasReplaces;
        }
    }
}
