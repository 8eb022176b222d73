// Stand-in written from the program's callers: namespace ArtEngine.Base.ArtEngine.Utils is used here but not held by this program.

namespace ArtEngine.Base.ArtEngine.Utils
{
}
