// Stand-in written from the program's callers: namespace Core.Utils.Json is used here but not held by this program.

namespace Core.Utils.Json
{
}
