// Written from the program's callers: BRITEVEX.GameNRE.Model.NreCollapsedIcon, an icon the previous spin collapsed, as the game server
// sends it (its position on the reels, which the free-fall slot rebuilds the winning line from).

namespace BRITEVEX.GameNRE.Model
{
    public class NreCollapsedIcon
    {
        public int positionOnReel;
    }
}
