using System.Collections.Generic;

namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The machine's hidden-object progress: items still to collect, bet ranges, hints.</summary>
    public class HiddenObjectMachineProgressDto
    {
        public List<BetRange> betRanges;
        public List<HiddenObjectMachineItemDto> toCollectItems;
        public long betIndicatorMax;
        public int hints;

        /// <summary>A range of bets as the server sends it.</summary>
        public class BetRange
        {
            public long min;
            public long max;
        }
    }
}
