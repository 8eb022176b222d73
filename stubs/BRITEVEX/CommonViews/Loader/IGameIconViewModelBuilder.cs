// Stand-in for the framework's game icon view model builder contract (BRITEVEX.CommonViews.Loader), which the lobby
// hands on with "BRITEVEX.Arena"/"FaceliftArenaInitialized"; none of its members are used in the build.
namespace BRITEVEX.CommonViews.Loader
{
    public interface IGameIconViewModelBuilder
    {
    }
}
