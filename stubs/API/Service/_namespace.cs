// Stand-in written from the program's callers: namespace API.Service is used here but not held by this program.

namespace API.Service
{
}
