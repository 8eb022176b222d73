// The BRITEVEX.PetBook.Utils.Post.NewSerialization namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.PetBook.Utils.Post.NewSerialization
{
}
