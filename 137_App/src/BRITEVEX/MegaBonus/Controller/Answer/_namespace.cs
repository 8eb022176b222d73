// Stand-in written from the program's callers: namespace BRITEVEX.MegaBonus.Controller.Answer is used here but not held by this program.

namespace BRITEVEX.MegaBonus.Controller.Answer
{
}
