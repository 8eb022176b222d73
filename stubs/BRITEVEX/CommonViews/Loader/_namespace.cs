// Stand-in for the namespace BRITEVEX.CommonViews.Loader, which 098's rewarded videos controller imports; none of its
// types are used there (the game icon view model builder it takes is BRITEVEX.Games.API.GameIcon's, as every caller names it).
namespace BRITEVEX.CommonViews.Loader
{
}
