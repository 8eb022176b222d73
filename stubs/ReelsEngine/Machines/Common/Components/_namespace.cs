// Stand-in written from the program's callers: namespace ReelsEngine.Machines.Common.Components is used here but not held by this program.

namespace ReelsEngine.Machines.Common.Components
{
}
