// Stand-in written from the program's callers: namespace BRITEVEX.SlotTournaments.Model.Response.Low.Respin is used here but not held by this program.

namespace BRITEVEX.SlotTournaments.Model.Response.Low.Respin
{
}
