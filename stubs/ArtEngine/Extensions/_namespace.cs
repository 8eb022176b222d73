// Stand-in written from the program's callers: namespace ArtEngine.Extensions is used here but not held by this program.

namespace ArtEngine.Extensions
{
}
