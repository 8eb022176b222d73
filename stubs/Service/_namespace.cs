// Stand-in written from the program's callers: namespace Service is used here but not held by this program.

namespace Service
{
}
