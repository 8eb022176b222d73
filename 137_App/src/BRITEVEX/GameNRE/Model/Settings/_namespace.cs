// Stand-in written from the program's callers: namespace BRITEVEX.GameNRE.Model.Settings is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model.Settings
{
}
