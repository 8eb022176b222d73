// Stand-in for the BRITEVEX.AutofacExtensions.Launcher namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.Launcher
{
}
