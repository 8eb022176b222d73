// Stand-in written from the program's callers: namespace SM.GameCommon.Reels is used here but not held by this program.

namespace SM.GameCommon.Reels
{
}
