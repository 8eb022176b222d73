// Stand-in written from the program's callers: namespace SF.Common.Controllers.MVVM is used here but not held by this program.

namespace SF.Common.Controllers.MVVM
{
}
