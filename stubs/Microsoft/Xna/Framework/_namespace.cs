// Stand-in written from the program's callers: namespace Microsoft.Xna.Framework is used here but not held by this program.

namespace Microsoft.Xna.Framework
{
}
