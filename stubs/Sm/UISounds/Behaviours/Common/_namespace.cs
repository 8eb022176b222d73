// Stand-in written from the program's callers: namespace Sm.UISounds.Behaviours.Common is used here but not held by this program.

namespace Sm.UISounds.Behaviours.Common
{
}
