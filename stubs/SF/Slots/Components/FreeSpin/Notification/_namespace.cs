// Stand-in written from the program's callers: namespace SF.Slots.Components.FreeSpin.Notification is used here but not held by this program.

namespace SF.Slots.Components.FreeSpin.Notification
{
}
