// Stand-in written from the program's callers: namespace ReelsEngine.General.IconModel is used here but not held by this program.

namespace ReelsEngine.General.IconModel
{
}
