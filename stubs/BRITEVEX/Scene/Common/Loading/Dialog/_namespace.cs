// Stand-in for the namespace BRITEVEX.Scene.Common.Loading.Dialog: 114's WOSRootPresenter import it and use nothing of it; declared so that the using line compiles.
namespace BRITEVEX.Scene.Common.Loading.Dialog
{
}
