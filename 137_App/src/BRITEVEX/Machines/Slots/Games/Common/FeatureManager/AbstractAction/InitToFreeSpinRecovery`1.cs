// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction.InitToFreeSpinRecovery is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction
{
    public partial class InitToFreeSpinRecovery<T>
    {
    }
}
