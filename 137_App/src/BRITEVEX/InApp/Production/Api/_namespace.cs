// Stand-in written from the program's callers: namespace BRITEVEX.InApp.Production.Api is used here but not held by this program.

namespace BRITEVEX.InApp.Production.Api
{
}
