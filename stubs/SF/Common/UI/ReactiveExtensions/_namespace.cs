// Stand-in written from the program's callers: namespace SF.Common.UI.ReactiveExtensions is used here but not held by this program.

namespace SF.Common.UI.ReactiveExtensions
{
}
