/*
 * Converts a machine progress DTO into item models, bet ranges, the bet indicator ceiling and a
 * hint count. If the DTO is null, or has no bet ranges, or has no items, only IsEmpty is set. The
 * lists then stay null and the numbers zero, so callers must check IsEmpty before reading anything
 * else.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using Linq.Extras;
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectMachineProgressModel
    {
        public List<HiddenObjectMachineItemModel> ToCollectItems;
        public List<HiddenObjectMachineProgressDto.BetRange> BetRanges;
        public long BetIndicatorMax;
        public bool IsEmpty;
        public int Hints;

        public HiddenObjectMachineProgressModel(HiddenObjectMachineProgressDto dto)
        {
            if (dto == null || dto.betRanges.IsNullOrEmpty() || dto.toCollectItems.IsNullOrEmpty())
            {
                IsEmpty = true;
                return;
            }

            ToCollectItems = dto.toCollectItems.Select(i => new HiddenObjectMachineItemModel(i)).ToList();
            // BetRanges holds the DTO's own list reference rather than a copy.
            BetRanges = dto.betRanges;
            BetIndicatorMax = dto.betIndicatorMax;
            Hints = dto.hints;
        }
    }
}
