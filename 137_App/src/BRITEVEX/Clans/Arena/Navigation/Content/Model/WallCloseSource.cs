// Where the clan wall was closed from: its close or back button, a challenge opened from it, or the clan (the clans
// feature's own callers and the wall's).

namespace BRITEVEX.Clans.Arena.Navigation.Content.Model
{
    public enum WallCloseSource
    {
        Clan,
        Close,
        Back,
        Challenge
    }
}
