// Stand-in written from the program's callers: namespace Games.API.Service is used here but not held by this program.

namespace Games.API.Service
{
}
