// Stand-in for the framework's loader namespace (BRITEVEX.CommonViews.Loader), which 098 imports; the game icon view
// model builder that 098 and the other callers name is BRITEVEX.Games.API.GameIcon.IGameIconViewModelBuilder.
namespace BRITEVEX.CommonViews.Loader
{
}
