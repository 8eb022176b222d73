// Stand-in written from the program's callers: namespace Foundation.Data.Loading is used here but not held by this program.

namespace Foundation.Data.Loading
{
}
