// Stand-in written from the program's callers: namespace BRITEVEX.Eligibility.API is used here but not held by this program.

namespace BRITEVEX.Eligibility.API
{
}
