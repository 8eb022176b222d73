// Stand-in written from the program's callers: namespace BRITEVEX.AddOnAdv.Services.Arena is used here but not held by this program.

namespace BRITEVEX.AddOnAdv.Services.Arena
{
}
