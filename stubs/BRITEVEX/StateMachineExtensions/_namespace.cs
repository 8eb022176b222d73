// Stand-in for the BRITEVEX.StateMachineExtensions namespace, which 094's puzzle card game imports; no type of it is used there.
namespace BRITEVEX.StateMachineExtensions
{
}
