// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Controllers.Slots.PopupControllers.Lobby is used here but not held by this program.

namespace BRITEVEX.Machines.Controllers.Slots.PopupControllers.Lobby
{
}
