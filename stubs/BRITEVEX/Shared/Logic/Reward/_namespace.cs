// Stand-in for the BRITEVEX.Shared.Logic.Reward namespace, which 125/PetBook imports; no type of it is used there.
namespace BRITEVEX.Shared.Logic.Reward
{
}
