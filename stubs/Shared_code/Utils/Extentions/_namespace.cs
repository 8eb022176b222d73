// Stand-in written from the program's callers: namespace Shared_code.Utils.Extentions is used here but not held by this program.

namespace Shared_code.Utils.Extentions
{
}
