// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Common.Services.Logout is used here but not held by this program.

namespace BRITEVEX.Shared.Common.Services.Logout
{
}
