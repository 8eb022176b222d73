// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Segment.Bl.EventListeners is used here but not held by this program.

namespace BRITEVEX.Machines.Segment.Bl.EventListeners
{
}
