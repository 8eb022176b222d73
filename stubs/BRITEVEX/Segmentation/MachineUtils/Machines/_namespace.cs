// Stand-in written from the program's callers: namespace BRITEVEX.Segmentation.MachineUtils.Machines is used here but not held by this program.

namespace BRITEVEX.Segmentation.MachineUtils.Machines
{
}
