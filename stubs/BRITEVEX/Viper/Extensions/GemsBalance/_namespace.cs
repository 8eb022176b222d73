// Stand-in for the BRITEVEX.Viper.Extensions.GemsBalance namespace, which 094's puzzle card game imports; no type of it is used there.
namespace BRITEVEX.Viper.Extensions.GemsBalance
{
}
