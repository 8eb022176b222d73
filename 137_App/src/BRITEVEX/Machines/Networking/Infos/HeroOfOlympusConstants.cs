// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Infos.HeroOfOlympusConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Infos
{
    public partial class HeroOfOlympusConstants
    {
        public static dynamic FlyCoinsIconIds { get; set; }
    }
}
