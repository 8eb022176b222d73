<<<<<<< HEAD
// Stand-in written from the program's callers: namespace Monosyne.Animations is used here but not held by this program.

=======
// Stand-in for the Monosyne.Animations namespace, which 125/PetBook imports; no type of it is used there.
>>>>>>> main
namespace Monosyne.Animations
{
}
