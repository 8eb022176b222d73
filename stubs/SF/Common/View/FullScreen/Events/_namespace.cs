// Stand-in written from the program's callers: namespace SF.Common.View.FullScreen.Events is used here but not held by this program.

namespace SF.Common.View.FullScreen.Events
{
}
