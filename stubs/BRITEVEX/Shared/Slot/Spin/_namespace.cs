// Stand-in for the BRITEVEX.Shared.Slot.Spin namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.Shared.Slot.Spin
{
}
