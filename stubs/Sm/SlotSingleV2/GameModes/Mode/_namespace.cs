// Stand-in written from the program's callers: namespace Sm.SlotSingleV2.GameModes.Mode is used here but not held by this program.

namespace Sm.SlotSingleV2.GameModes.Mode
{
}
