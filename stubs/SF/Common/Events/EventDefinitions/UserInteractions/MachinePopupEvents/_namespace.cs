// Stand-in written from the program's callers: namespace SF.Common.Events.EventDefinitions.UserInteractions.MachinePopupEvents is used here but not held by this program.

namespace SF.Common.Events.EventDefinitions.UserInteractions.MachinePopupEvents
{
}
