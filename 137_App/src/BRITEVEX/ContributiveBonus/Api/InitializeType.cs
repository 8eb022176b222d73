// Stand-in written from the program's callers: BRITEVEX.ContributiveBonus.Api.InitializeType is used here but not held by this program.

namespace BRITEVEX.ContributiveBonus.Api
{
    public enum InitializeType
    {
        Fail,
        Initialized
    }
}
