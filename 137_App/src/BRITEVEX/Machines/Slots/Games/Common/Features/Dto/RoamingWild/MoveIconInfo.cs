// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild.MoveIconInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild
{
    public partial class MoveIconInfo
    {
        public MoveIconInfo() { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IIconLocation FromLocation { get; set; }
        public MoveIconInfo(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IIconLocation fromIconLocation, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IIconLocation toIconLocation, int arg2) { }
        public virtual int Multiplier { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IIconLocation ToLocation { get; set; }
    }
}
