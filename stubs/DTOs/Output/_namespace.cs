// Stand-in written from the program's callers: namespace DTOs.Output is used here but not held by this program.

namespace DTOs.Output
{
}
