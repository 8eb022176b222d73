// Stand-in written from the program's callers: Machines.Slots.Games.Common.Commands.DispatchEventCommand is used here but not held by this program.

namespace Machines.Slots.Games.Common.Commands
{
    public partial class DispatchEventCommand
    {
        public DispatchEventCommand() { }
        public DispatchEventCommand(dynamic slotEventDispatcher, dynamic arg1) { }
    }
}
