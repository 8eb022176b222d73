// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.ClanCreating.Settings.ClanCreatingSettings is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.ClanCreating.Settings
{
    public partial class ClanCreatingSettings
    {
        public static string AllowedSymbolsForCreating { get; set; }
    }
}
