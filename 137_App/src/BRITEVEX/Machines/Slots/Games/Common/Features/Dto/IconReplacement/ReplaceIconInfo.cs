// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement.ReplaceIconInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement
{
    public partial class ReplaceIconInfo
    {
        public ReplaceIconInfo() { }
        public virtual int FromIcon { get; set; }
        public virtual dynamic GameFieldIndex { get; set; }
        public virtual int LineIndex { get; set; }
        public virtual int ReelIndex { get; set; }
        public ReplaceIconInfo(dynamic fromIcon, dynamic toIcon, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement.ReplaceIconInfo iconInfo) { }
        public virtual int ToIcon { get; set; }
    }
}
