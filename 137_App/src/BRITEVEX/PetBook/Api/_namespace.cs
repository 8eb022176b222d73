// Stand-in written from the program's callers: namespace BRITEVEX.PetBook.Api is used here but not held by this program.

namespace BRITEVEX.PetBook.Api
{
}
