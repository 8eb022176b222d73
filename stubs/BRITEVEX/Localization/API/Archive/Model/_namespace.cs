// Stand-in written from the program's callers: namespace BRITEVEX.Localization.API.Archive.Model is used here but not held by this program.

namespace BRITEVEX.Localization.API.Archive.Model
{
}
