// Stand-in written from the program's callers: namespace BRITEVEX.CommonDialogs.Mediator.Dialogs.CommandDialog.Events is used here but not held by this program.

namespace BRITEVEX.CommonDialogs.Mediator.Dialogs.CommandDialog.Events
{
}
