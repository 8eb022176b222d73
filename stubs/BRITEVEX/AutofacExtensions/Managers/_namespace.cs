// Stand-in for the BRITEVEX.AutofacExtensions.Managers namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.Managers
{
}
