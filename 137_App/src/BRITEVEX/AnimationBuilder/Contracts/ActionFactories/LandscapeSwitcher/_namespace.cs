// 125/SweetToothPrizeWheel's data builder imports BRITEVEX.AnimationBuilder.Contracts.ActionFactories.LandscapeSwitcher and
// uses nothing of it; the namespace is declared so that the using line compiles.
namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories.LandscapeSwitcher
{
}
