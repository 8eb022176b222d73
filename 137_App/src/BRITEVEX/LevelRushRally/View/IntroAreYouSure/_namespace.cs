// The rally's IntroAreYouSure screen namespace, which 060's common view imports; its screens come with 125.
namespace BRITEVEX.LevelRushRally.View.IntroAreYouSure
{
}
