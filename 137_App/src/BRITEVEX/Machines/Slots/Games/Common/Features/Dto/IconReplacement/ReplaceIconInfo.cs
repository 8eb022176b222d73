// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement.ReplaceIconInfo is used
// here but not held by this program: one icon replacement on the reels (the icon replaced, the icon put there, and where).
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement
{
    public class ReplaceIconInfo : IIconLocation
    {
        public ReplaceIconInfo()
        {
        }

        /// <summary>A replacement at another one's location.</summary>
        public ReplaceIconInfo(int fromIcon, int toIcon, IIconLocation location)
        {
            FromIcon = fromIcon;
            ToIcon = toIcon;
            GameFieldIndex = location.GameFieldIndex;
            ReelIndex = location.ReelIndex;
            LineIndex = location.LineIndex;
        }

        public int FromIcon { get; set; }

        public int ToIcon { get; set; }

        public int GameFieldIndex { get; set; }

        public int ReelIndex { get; set; }

        public int LineIndex { get; set; }
    }
}
