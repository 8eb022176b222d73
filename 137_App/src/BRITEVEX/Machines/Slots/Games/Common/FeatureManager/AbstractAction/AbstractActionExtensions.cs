// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction.AbstractActionExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction
{
    public static partial class AbstractActionExtensions
    {
        public static dynamic GetCommandResult(this global::BRITEVEX.Machines.Slots.Games.Common.Commands.GetFeatureAnimationCommand self) => default;
    }
}
