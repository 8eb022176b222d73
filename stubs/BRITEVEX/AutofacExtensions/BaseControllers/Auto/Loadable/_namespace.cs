// Stand-in for the BRITEVEX.AutofacExtensions.BaseControllers.Auto.Loadable namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.BaseControllers.Auto.Loadable
{
}
