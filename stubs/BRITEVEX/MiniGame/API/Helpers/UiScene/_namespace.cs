// Stand-in for the framework's namespace BRITEVEX.MiniGame.API.Helpers.UiScene (SM.MiniGame.API.Helpers.UiScene): 125's
// RouletteBonusViewController imports it and uses nothing of it; the namespace is declared so that the using line compiles.
namespace BRITEVEX.MiniGame.API.Helpers.UiScene
{
}
