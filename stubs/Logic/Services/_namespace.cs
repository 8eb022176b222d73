// Stand-in written from the program's callers: namespace Logic.Services is used here but not held by this program.

namespace Logic.Services
{
}
