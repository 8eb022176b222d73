// Stand-in written from the program's callers: namespace BRITEVEX.FirebaseAuth.API is used here but not held by this program.

namespace BRITEVEX.FirebaseAuth.API
{
}
