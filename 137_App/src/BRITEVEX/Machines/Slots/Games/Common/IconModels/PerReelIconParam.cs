// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconModels.PerReelIconParam is used here but not held by this program.
// An icon drawn with a graphic of its own on some reels: the icon, the static and animated node name patterns ({0} is
// the reel) and the reels it applies on.
namespace BRITEVEX.Machines.Slots.Games.Common.IconModels
{
    public class PerReelIconParam
    {
        public PerReelIconParam(int iconIndex, string iconStaticPattern, string iconAnimPattern, params int[] reels)
        {
            IconIndex = iconIndex;
            IconStaticPattern = iconStaticPattern;
            IconAnimPattern = iconAnimPattern;
            Reels = reels ?? new int[0];
        }

        public int IconIndex { get; }

        public string IconStaticPattern { get; }

        public string IconAnimPattern { get; }

        public int[] Reels { get; }
    }
}
