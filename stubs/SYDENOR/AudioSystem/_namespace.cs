// Stand-in written from the program's callers: namespace SYDENOR.AudioSystem is used here but not held by this program.

namespace SYDENOR.AudioSystem
{
}
