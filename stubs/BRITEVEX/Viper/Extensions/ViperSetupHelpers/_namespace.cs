// Stand-in for the framework's namespace BRITEVEX.Viper.Extensions.ViperSetupHelpers: 048's ElevatorMiniGameRouter imports BRITEVEX.Viper.Extensions.ViperSetupHelpers and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.Viper.Extensions.ViperSetupHelpers
{
}
