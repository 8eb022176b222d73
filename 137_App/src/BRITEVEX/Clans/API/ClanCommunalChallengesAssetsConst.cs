// Stand-in written from the program's callers: BRITEVEX.Clans.API.ClanCommunalChallengesAssetsConst is used here but not held by this program.

namespace BRITEVEX.Clans.API
{
    public partial class ClanCommunalChallengesAssetsConst
    {
        public static string[] TextAssets { get; set; }
    }
}
