// Stand-in written from the program's callers: Machines.Slots.Games.Common.Actions.FeatureInitializeContext is used here but not held by this program.

namespace Machines.Slots.Games.Common.Actions
{
    public partial class FeatureInitializeContext
    {
    }
}
