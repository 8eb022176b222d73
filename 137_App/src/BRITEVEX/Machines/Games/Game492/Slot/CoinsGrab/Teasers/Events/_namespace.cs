// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Teasers.Events is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Teasers.Events
{
}
