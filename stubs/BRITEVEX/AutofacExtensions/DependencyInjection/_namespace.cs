// Stand-in for the namespace BRITEVEX.AutofacExtensions.DependencyInjection, which 125/ShinyChallenge's bootstrapper imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.DependencyInjection
{
}
