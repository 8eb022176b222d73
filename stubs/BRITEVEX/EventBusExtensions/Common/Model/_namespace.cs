// Stand-in written from the program's callers: namespace BRITEVEX.EventBusExtensions.Common.Model is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Common.Model
{
}
