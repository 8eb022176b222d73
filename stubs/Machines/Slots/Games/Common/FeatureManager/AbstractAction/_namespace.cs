// Stand-in written from the program's callers: namespace Machines.Slots.Games.Common.FeatureManager.AbstractAction is used here but not held by this program.

namespace Machines.Slots.Games.Common.FeatureManager.AbstractAction
{
}
