// Stand-in written from the program's callers: Icons.MultiIndependentReelEngineEventSystemComponent is used here but not held by this program.

namespace Icons
{
    public partial class MultiIndependentReelEngineEventSystemComponent
    {
    }
}
