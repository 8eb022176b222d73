// Stand-in written from the program's callers: namespace BRITEVEX.IAF.Events is used here but not held by this program.

namespace BRITEVEX.IAF.Events
{
}
