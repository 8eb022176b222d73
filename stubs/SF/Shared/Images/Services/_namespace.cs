// Stand-in written from the program's callers: namespace SF.Shared.Images.Services is used here but not held by this program.

namespace SF.Shared.Images.Services
{
}
