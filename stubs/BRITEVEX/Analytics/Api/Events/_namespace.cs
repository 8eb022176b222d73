// Stand-in written from the program's callers: namespace BRITEVEX.Analytics.Api.Events is used here but not held by this program.

namespace BRITEVEX.Analytics.Api.Events
{
}
