// Stand-in written from the program's callers: namespace BRITEVEX.Controls.Api is used here but not held by this program.

namespace BRITEVEX.Controls.Api
{
}
