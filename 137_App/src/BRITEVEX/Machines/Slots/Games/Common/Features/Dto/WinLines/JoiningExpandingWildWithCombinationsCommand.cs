// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.JoiningExpandingWildWithCombinationsCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class JoiningExpandingWildWithCombinationsCommand
    {
        public JoiningExpandingWildWithCombinationsCommand() { }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo>> GetCommandResult() => default;
        public JoiningExpandingWildWithCombinationsCommand(dynamic icons, global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Networking.Infos.CombinationInfo> arg1, int arg2) { }
    }
}
