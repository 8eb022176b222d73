// Stand-in written from the program's callers: namespace SM.Json is used here but not held by this program.

namespace SM.Json
{
}
