// Stand-in written from the program's callers: namespace EventStreaming.Shared is used here but not held by this program.

namespace EventStreaming.Shared
{
}
