// The BRITEVEX.SlotoHeroes.StoreRequester namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.SlotoHeroes.StoreRequester
{
}
