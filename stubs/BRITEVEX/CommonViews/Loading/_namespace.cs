// Stand-in for the framework's loading views namespace (BRITEVEX.CommonViews.Loading): 125/BonusGame's
// BonusGamePopupProvider imports it and uses nothing of it (its overlay factory is SF.Common.View.IOverlayFactory);
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.CommonViews.Loading
{
}
