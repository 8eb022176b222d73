// Stand-in written from the program's callers: namespace EventBus.Services is used here but not held by this program.

namespace EventBus.Services
{
}
