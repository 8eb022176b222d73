// Stand-in written from the program's callers: namespace SF.Common.UI.Events.Components is used here but not held by this program.

namespace SF.Common.UI.Events.Components
{
}
