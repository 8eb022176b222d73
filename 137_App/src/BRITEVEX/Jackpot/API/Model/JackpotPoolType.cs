// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotPoolType is used here but not held by this program.
// In the panels' order (the super panel orders its pools by type to match its Minor, Major, Grand, Super tooltips).

namespace BRITEVEX.Jackpot.API.Model
{
    public enum JackpotPoolType
    {
        Minor,
        Major,
        Grand,
        Super,
        Eligibility
    }
}
