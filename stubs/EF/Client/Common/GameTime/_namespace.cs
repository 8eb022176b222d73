// Stand-in written from the program's callers: namespace EF.Client.Common.GameTime is used here but not held by this program.

namespace EF.Client.Common.GameTime
{
}
