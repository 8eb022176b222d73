// Stand-in written from the program's callers: namespace API.ViewContracts is used here but not held by this program.

namespace API.ViewContracts
{
}
