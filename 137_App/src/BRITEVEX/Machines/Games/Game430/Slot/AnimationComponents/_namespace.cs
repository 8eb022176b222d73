// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game430.Slot.AnimationComponents is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game430.Slot.AnimationComponents
{
}
