// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsActionCommands.GetBlinkIconSoundActionCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsActionCommands
{
    public partial class GetBlinkIconSoundActionCommand
    {
        public GetBlinkIconSoundActionCommand() { }
        public GetBlinkIconSoundActionCommand(dynamic currentReelStopAnimationInfo, bool playAcceleration, bool isWithEnd) { }
        public virtual T GetCommandResult<T>() => default;
    }
}
