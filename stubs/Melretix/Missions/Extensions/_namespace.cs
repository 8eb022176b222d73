// Stand-in written from the program's callers: namespace Melretix.Missions.Extensions is used here but not held by this program.

namespace Melretix.Missions.Extensions
{
}
