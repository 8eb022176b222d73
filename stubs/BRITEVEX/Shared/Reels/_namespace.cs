// Stand-in for the BRITEVEX.Shared.Reels namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.Shared.Reels
{
}
