// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Configs.Replacements is used here but not held by this program.

namespace BRITEVEX.Machines.Configs.Replacements
{
}
