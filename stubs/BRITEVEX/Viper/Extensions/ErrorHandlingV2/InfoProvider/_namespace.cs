// Stand-in written from the program's callers: namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.InfoProvider is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.InfoProvider
{
}
