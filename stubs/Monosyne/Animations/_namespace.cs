// Stand-in for the Monosyne.Animations namespace, which 125/PetBook imports; no type of it is used there.
namespace Monosyne.Animations
{
}
