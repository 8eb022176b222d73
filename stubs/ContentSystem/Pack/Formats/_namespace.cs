// Stand-in written from the program's callers: namespace ContentSystem.Pack.Formats is used here but not held by this program.

namespace ContentSystem.Pack.Formats
{
}
