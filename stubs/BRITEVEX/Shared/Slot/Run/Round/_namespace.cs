// Stand-in for the BRITEVEX.Shared.Slot.Run.Round namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.Shared.Slot.Run.Round
{
}
