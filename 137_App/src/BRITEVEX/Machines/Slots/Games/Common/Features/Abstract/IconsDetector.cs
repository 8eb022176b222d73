// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.IconsDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class IconsDetector
    {
        public IconsDetector() { }
        public IconsDetector(int[] coinIconsIds) { }
        public IconsDetector(int[] wildIcons, int[] gameFields) { }
    }
}
