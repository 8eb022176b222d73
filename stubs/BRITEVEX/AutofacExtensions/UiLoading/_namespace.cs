// Stand-in for the BRITEVEX.AutofacExtensions.UiLoading namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.UiLoading
{
}
