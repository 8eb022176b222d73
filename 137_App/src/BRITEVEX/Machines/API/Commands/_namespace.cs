// The program's own namespace BRITEVEX.Machines.API.Commands, which 114's OpenMachineCommand import; none of its classes is used in the build.
namespace BRITEVEX.Machines.API.Commands
{
}
