// Stand-in written from the program's callers: Components.LoopingJackpotPanelAnimationComponent is used here but not held by this program.

namespace Components
{
    public partial class LoopingJackpotPanelAnimationComponent
    {
    }
}
