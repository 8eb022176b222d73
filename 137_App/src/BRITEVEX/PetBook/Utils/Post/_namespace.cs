// The BRITEVEX.PetBook.Utils.Post namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.PetBook.Utils.Post
{
}
