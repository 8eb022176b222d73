// Stand-in written from the program's callers: namespace SF.Shared.Data is used here but not held by this program.

namespace SF.Shared.Data
{
}
