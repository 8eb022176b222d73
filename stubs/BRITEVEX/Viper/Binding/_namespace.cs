// Stand-in for the namespace BRITEVEX.Viper.Binding, which 109's error presenters import; no type of it is used there.
namespace BRITEVEX.Viper.Binding
{
}
