// Stand-in written from the program's callers: namespace MyToys.Common is used here but not held by this program.

namespace MyToys.Common
{
}
