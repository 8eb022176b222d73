// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons.FlyIconFeatureDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons
{
    public partial class FlyIconFeatureDto
    {
        public FlyIconFeatureDto() { }
        public FlyIconFeatureDto(dynamic iconInfoGroups, bool arg1) { }
        public virtual global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo[]>> FlyIconInfoGroups { get; set; }
        public virtual bool IsAvailable { get; set; }
    }
}
