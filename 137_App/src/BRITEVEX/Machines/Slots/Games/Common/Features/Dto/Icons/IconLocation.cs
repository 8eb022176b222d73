// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IconLocation is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public partial class IconLocation
    {
        public IconLocation() { }
        public IconLocation(int arg0, dynamic key) { }
        public IconLocation(int gameFieldIndex, int reelIndex, int lineIndex) { }
        public virtual int LineIndex { get; set; }
        public virtual int ReelIndex { get; set; }
    }
}
