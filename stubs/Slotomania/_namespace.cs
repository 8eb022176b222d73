// Stand-in for the Slotomania namespace, which 125/PetBook imports; no type of it is used there.
namespace Slotomania
{
}
