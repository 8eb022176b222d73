// Stand-in for the namespace BRITEVEX.Viper.Common, which 125/XHunt's files import; no type of it is used there.
namespace BRITEVEX.Viper.Common
{
}
