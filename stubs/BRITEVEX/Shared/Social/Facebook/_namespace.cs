// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Social.Facebook is used here but not held by this program.

namespace BRITEVEX.Shared.Social.Facebook
{
}
