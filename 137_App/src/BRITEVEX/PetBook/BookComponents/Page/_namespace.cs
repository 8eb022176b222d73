// The BRITEVEX.PetBook.BookComponents.Page namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.PetBook.BookComponents.Page
{
}
