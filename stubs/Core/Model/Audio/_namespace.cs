// Stand-in written from the program's callers: namespace Core.Model.Audio is used here but not held by this program.

namespace Core.Model.Audio
{
}
