// Stand-in written from the program's callers: namespace SM.SharedTypes.Contracts.ReelsEngine is used here but not held by this program.

namespace SM.SharedTypes.Contracts.ReelsEngine
{
}
