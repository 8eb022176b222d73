// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Feature.OnlineVolumes.Controllers is used here but not held by this program.

namespace BRITEVEX.Machines.Feature.OnlineVolumes.Controllers
{
}
