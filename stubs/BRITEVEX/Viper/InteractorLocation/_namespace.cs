// Stand-in for the namespace BRITEVEX.Viper.InteractorLocation, which 125/XHunt's files import; no type of it is used there.
namespace BRITEVEX.Viper.InteractorLocation
{
}
