// Stand-in written from the program's callers: namespace Monosyne.Utils.Base.StopToken is used here but not held by this program.

namespace Monosyne.Utils.Base.StopToken
{
}
