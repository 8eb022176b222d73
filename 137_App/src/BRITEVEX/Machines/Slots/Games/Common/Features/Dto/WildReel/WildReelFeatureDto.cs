// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel.WildReelFeatureDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel
{
    public partial class WildReelFeatureDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto
    {
        public virtual global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IconLocation> WildReelsLocations { get; set; }
        public virtual global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IconLocation> WildStaticReelsLocations { get; set; }
    }
}
