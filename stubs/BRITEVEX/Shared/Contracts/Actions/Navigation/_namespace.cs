// Stand-in for the namespace BRITEVEX.Shared.Contracts.Actions.Navigation, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace BRITEVEX.Shared.Contracts.Actions.Navigation
{
}
