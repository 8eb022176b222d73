/*
 * Fills the entities above the visible area of the chosen reels. At the head cells of a big icon
 * grid it sets a random icon from the given list, and it sets -1 in every other cell. Reels are
 * walked from the last listed to the first, and lines from -1 upward until the entity cache has no
 * entity. A counter of reels visited is used as the width coordinate for the head check.
 */
using System;
using Monosyne.Entities;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Size = Monosyne.Size;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement
{
    internal class ReplaceIconsEntitiesOnUpperReelsCommand : ICommand
    {
        private readonly ReelEngine _reelEngine;
        private readonly Random _random;
        private readonly Size _iconSize;

        private readonly int[] _reels;
        private readonly int[] _icons;

        public ReplaceIconsEntitiesOnUpperReelsCommand(ReelEngine reelEngine, Random random, Size iconSize,
            int[] reels, int[] icons)
        {
            _reelEngine = reelEngine;
            _random = random;
            _iconSize = iconSize;

            _reels = reels;
            _icons = icons;
        }

        public void Execute()
        {
            var drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            var widthCounter = 0;
            Entity neededEntity;
            // Because the walk runs in reverse, widthCounter is 1 for the last listed reel, 2 for
            // the one before it, and so on.
            for (var i = _reels.Length - 1; i >= 0; i--)
            {
                widthCounter++;
                // Lines above the view are negative. The loop ends at the first line for which
                // TryGetEntity fails.
                for (var line = -1; _reelEngine.EntityCache.TryGetEntity(_reels[i], line, out neededEntity); line--)
                {
                    int iconId;

                    // `_random.Next(_icons.Length)` throws when `_icons` is empty, and it is
                    // reached whenever a head cell is found.
                    if (IsHeadIcon(line, widthCounter))
                        iconId = _icons[_random.Next(_icons.Length)];
                    else
                        iconId = -1;

                    neededEntity.TrySetEntityIndex(drawableIndex, iconId);
                }
            }
        }

        #region Private methods
        /// <summary>
        /// A cell is a head when line is a multiple of Height and width is a multiple of Width. In
        /// C#, a negative remainder such as -2 % 2 is 0. For example, with a size of 2 by 2 and
        /// reels {3,4}, reel 4 (width 1) gets no heads, while reel 3 (width 2) gets heads at lines
        /// -2 and -4.
        /// </summary>
        private bool IsHeadIcon(int line, int width)
        {
            return line%_iconSize.Height == 0 && width%_iconSize.Width == 0;
        }
        #endregion
    }
}
