using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.TimeMachine.UI.PopupActions.ActionSources
{
    /// <summary>
    /// The popup's machine behind the professor: the machine and its plasma run the idle loop of the battery's level
    /// ("anim_0" to "anim_3"), and the zaps spark with the timer's beat.
    /// </summary>
    public class TimeMachineBackgroundActionSource
    {
        private const int Levels = 4;

        private readonly ControlNode _machine;
        private readonly ControlNode _zaps;
        private readonly ControlNode _plasma;

        public TimeMachineBackgroundActionSource(ControlNode machine, ControlNode zaps, ControlNode plasma, IReadOnlyList<ControlNode> buzzNodes)
        {
            _machine = machine;
            _zaps = zaps;
            _plasma = plasma;
        }

        public void Idle(int batteryLevel)
        {
            var level = System.Math.Max(0, System.Math.Min(batteryLevel, Levels - 1));
            _machine.PostStateMachineEvent($"anim_{level}");
            _plasma.PostStateMachineEvent($"anim_{level}");
        }

        public void Zap(int beat)
        {
            _zaps.PostStateMachineEvent($"anim_{beat % Levels}");
        }
    }
}
