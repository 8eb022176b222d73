// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.JoiningExpandingWildCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class JoiningExpandingWildCommand
    {
        public JoiningExpandingWildCommand() { }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo>> GetCommandResult() => default;
        public JoiningExpandingWildCommand(dynamic icons, dynamic winLines, int arg2) { }
    }
}
