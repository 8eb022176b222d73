// Stand-in written from the program's callers: namespace SF.Common.Networking.API is used here but not held by this program.

namespace SF.Common.Networking.API
{
}
