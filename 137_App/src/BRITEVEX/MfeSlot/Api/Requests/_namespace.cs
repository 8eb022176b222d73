// Stand-in written from the program's callers: namespace BRITEVEX.MfeSlot.Api.Requests is used here but not held by this program.

namespace BRITEVEX.MfeSlot.Api.Requests
{
}
