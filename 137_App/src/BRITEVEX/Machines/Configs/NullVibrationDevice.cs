// Stand-in written from the program's callers: BRITEVEX.Machines.Configs.NullVibrationDevice is used here but not held by this program.

namespace BRITEVEX.Machines.Configs
{
    public partial class NullVibrationDevice
    {
    }
}
