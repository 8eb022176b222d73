// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.Content.Model.WallCloseSource is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public enum WallCloseSource
    {
        Clan
    }
}
