// The BRITEVEX.PetBook.Utils namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.PetBook.Utils
{
}
