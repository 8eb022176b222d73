// Stand-in written from the program's callers: namespace API.Overlay is used here but not held by this program.

namespace API.Overlay
{
}
