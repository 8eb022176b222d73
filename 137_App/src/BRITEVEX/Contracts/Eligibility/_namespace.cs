// Stand-in written from the program's callers: namespace BRITEVEX.Contracts.Eligibility is used here but not held by this program.

namespace BRITEVEX.Contracts.Eligibility
{
}
