// The program's own namespace BRITEVEX.MachineTypes.API.Models, which 114's OpenMachineCommand import; none of its classes is used in the build.
namespace BRITEVEX.MachineTypes.API.Models
{
}
