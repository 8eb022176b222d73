// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.GetStickyIconsCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Icon
{
    public partial class GetStickyIconsCommand
    {
        public GetStickyIconsCommand() { }
        public virtual dynamic GetCommandResult() => default;
        public GetStickyIconsCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) { }
    }
}
