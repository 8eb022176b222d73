// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.States.IconWatermarksConfigurationComponent is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine.States
{
    public partial class IconWatermarksConfigurationComponent
    {
    }
}
