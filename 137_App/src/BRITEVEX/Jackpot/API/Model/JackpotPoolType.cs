// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotPoolType is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public enum JackpotPoolType
    {
        Eligibility,
        Grand,
        Major,
        Minor,
        Super
    }
}
