// Stand-in written from the program's callers: namespace BRITEVEX.Machines.GetMeAStory.Bonus is used here but not held by this program.

namespace BRITEVEX.Machines.GetMeAStory.Bonus
{
}
