// Stand-in for the framework's namespace BRITEVEX.Viper.Extensions.AwaitAnimation: 048's ElevatorMiniGameOhNoPopup imports BRITEVEX.Viper.Extensions.AwaitAnimation and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.Viper.Extensions.AwaitAnimation
{
}
