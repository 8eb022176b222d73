// Stand-in written from the program's callers: BRITEVEX.LevelPromo.Client.Api.IFakeReelSetBuilder is used here but not held by this program.

namespace BRITEVEX.LevelPromo.Client.Api
{
    public partial interface IFakeReelSetBuilder
    {
    }
}
