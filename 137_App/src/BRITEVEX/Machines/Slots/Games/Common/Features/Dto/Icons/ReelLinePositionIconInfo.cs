// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public partial class ReelLinePositionIconInfo
    {
        public ReelLinePositionIconInfo() { }
        public virtual int GameFieldIndex { get; set; }
        public virtual int IconId { get; set; }
        public virtual int LineIndex { get; set; }
        public virtual int Position { get; set; }
        public virtual int ReelIndex { get; set; }
        public ReelLinePositionIconInfo(int r, int l, int index, int icon, int gameFieldIndex) { }
    }
}
