// Stand-in for the namespace BRITEVEX.Viper.Extensions.Dialogs: 114's NormalGameFlowPresenter, RecoveryGameFlowPresenter, WOSRootPresenter import it and use nothing of it; declared so that the using line compiles.
namespace BRITEVEX.Viper.Extensions.Dialogs
{
}
