// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game452.Slot.Bingo.WinBingoTicket is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot.Bingo.WinBingoTicket
{
}
