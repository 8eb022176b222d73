// Stand-in written from the program's callers: namespace ReelsEngine.Common.Model.Data is used here but not held by this program.

namespace ReelsEngine.Common.Model.Data
{
}
