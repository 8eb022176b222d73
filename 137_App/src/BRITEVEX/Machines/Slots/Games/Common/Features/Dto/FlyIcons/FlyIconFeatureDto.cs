// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons.FlyIconFeatureDto is used here but not held by this program.
// The spin's flying icons, grouped by icon id (each group's icons in their order), and whether any landed.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons
{
    public partial class FlyIconFeatureDto
    {
        public FlyIconFeatureDto()
        {
            FlyIconInfoGroups = new List<KeyValuePair<int, ReelLinePositionIconInfo[]>>();
        }

        public FlyIconFeatureDto(List<KeyValuePair<int, ReelLinePositionIconInfo[]>> iconInfoGroups, bool isAvailable)
        {
            FlyIconInfoGroups = iconInfoGroups ?? new List<KeyValuePair<int, ReelLinePositionIconInfo[]>>();
            IsAvailable = isAvailable;
        }

        public virtual IReadOnlyList<KeyValuePair<int, ReelLinePositionIconInfo[]>> FlyIconInfoGroups { get; set; }
        public virtual bool IsAvailable { get; set; }
    }
}
