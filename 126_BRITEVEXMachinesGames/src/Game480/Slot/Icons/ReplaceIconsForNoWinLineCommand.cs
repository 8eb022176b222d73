/*
 * For each reel in the response's view, overwrites the cells that hold this engine's icons in a
 * second view. The new values are consecutive entries from a mapping reel. The start offset comes
 * from the sum of those icon ids. Cells holding other icons are left untouched. Both views are
 * modified or read in place through the lists passed in.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Games.Game480.Slot.Icons
{
    public class ReplaceIconsForNoWinLineCommand : ICommand
    {
        private readonly List<List<int>> _viewReelsFromResponse;
        private readonly List<List<int>> _viewReels;
        private readonly int[][] _mappingReels;
        private readonly int _engineIndex;

        public ReplaceIconsForNoWinLineCommand(List<List<int>> viewReelsFromResponse, List<List<int>> viewReels,
            int[][] mappingReels, int engineIndex)
        {
            _viewReelsFromResponse = viewReelsFromResponse;
            _viewReels = viewReels;
            _mappingReels = mappingReels;
            _engineIndex = engineIndex;
        }

        public void Execute()
        {
            for (var i = 0; i < _viewReelsFromResponse.Count; i++)
            {
                // Reels from index 5 upward reuse the mapping reels from index 0. For example,
                // reel 7 uses mapping reel 2.
                var reelMappingIndex = i >= 5 ? i - 5 : i;
                var reel = _mappingReels[reelMappingIndex];

                // The offset is taken modulo the number of mapping reels. For example, engine 1
                // icons 104 and 110 sum to 214, giving 214 % 5 = 4 with five mapping reels. With a
                // reel of length 6, 6 - 4 = 2, so the offset drops to 2.
                var mappingOffset = _viewReelsFromResponse[i].Where(IsIconFromCurrentEngine).Sum() % _mappingReels.Length;
                if ((reel.Length - mappingOffset) <= 2)
                {
                    mappingOffset -= 2;
                }

                var offsetCounter = 0;
                // The row count is taken from reel 0 and applied to every reel.
                for (var j = 0; j < _viewReelsFromResponse[0].Count; j++)
                {
                    if (IsIconFromCurrentEngine(_viewReelsFromResponse[i][j]))
                    {
                        _viewReels[i][j] = reel[mappingOffset + offsetCounter];
                        offsetCounter++;
                    }
                }
            }
        }

        public bool IsIconFromCurrentEngine(int iconIndex)
        {
            // The bounds are exclusive. Engine 2 matches ids 201 to 299, while 200 and 300 are not
            // matched.
            return _engineIndex * 100 < iconIndex && iconIndex < _engineIndex * 100 + 100;
        }
    }
}
