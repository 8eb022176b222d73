// Stand-in written from the program's callers: namespace DTOs.Input is used here but not held by this program.

namespace DTOs.Input
{
}
