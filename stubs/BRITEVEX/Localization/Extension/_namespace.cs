// Stand-in written from the program's callers: namespace BRITEVEX.Localization.Extension is used here but not held by this program.

namespace BRITEVEX.Localization.Extension
{
}
