// Stand-in written from the program's callers: Monosyne.Actions.Common.GetTimeFromTimerObjectCommand is used here but not held by this program.

namespace Monosyne.Actions.Common
{
    public partial class GetTimeFromTimerObjectCommand
    {
        public GetTimeFromTimerObjectCommand() { }
        public virtual float GetCommandResult() => default;
        public GetTimeFromTimerObjectCommand(dynamic scene, string arg1, string arg2) { }
    }
}
