// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Infra.Events.EventsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Infra.Events
{
    public static partial class EventsExtensions
    {
        public static void Rotate(this global::Monosyne.Scene.V3.ControlNode self, int outerAccelDuration, int outerRotationDuration, int outerBrakingDuration, float outerRotationSpeed, float overlapAngle) { }
        public static dynamic RotateByAngle(this global::Monosyne.Scene.V3.ControlNode self, float arg0, int rollbackDuration) => default;
    }
}
