using System.Collections.Generic;

namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>A round's state: its items, hints and time left (ms).</summary>
    public class HiddenObjectRoundStateDto
    {
        /// <summary>A round with no items, no hints and no time.</summary>
        public static HiddenObjectRoundStateDto Empty => new HiddenObjectRoundStateDto { items = new List<HiddenObjectRoundItemDto>() };

        public List<HiddenObjectRoundItemDto> items = new List<HiddenObjectRoundItemDto>();
        public int hints;
        public long timeLeft;
    }
}
