// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Replacers is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Replacers
{
}
