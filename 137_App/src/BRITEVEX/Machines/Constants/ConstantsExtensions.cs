// Stand-in written from the program's callers: the namespace BRITEVEX.Machines.Constants (375's animations import it). A
// command's result is read through BRITEVEX.Machines.Slots.Games.Common.Commands.Base.CommandsExtensions.GetCommandResult
// (the generator's copy here, which gave no result, is dropped).

namespace BRITEVEX.Machines.Constants
{
    public static partial class ConstantsExtensions
    {
    }
}
