// Stand-in written from the program's callers: the namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction
// (526's animations import it). A command's result is read through
// BRITEVEX.Machines.Slots.Games.Common.Commands.Base.CommandsExtensions.GetCommandResult (the generator's copy here, which
// gave no result, is dropped).

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction
{
    public static partial class AbstractActionExtensions
    {
    }
}
