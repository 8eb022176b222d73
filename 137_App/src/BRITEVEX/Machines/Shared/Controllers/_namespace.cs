// 125/BonusGame's BonusGameRootController imports BRITEVEX.Machines.Shared.Controllers and uses nothing of it (the
// machine's view context is SF.Common.View.IObservableMachineViewContext); the namespace is declared so that the
// using line compiles.
namespace BRITEVEX.Machines.Shared.Controllers
{
}
