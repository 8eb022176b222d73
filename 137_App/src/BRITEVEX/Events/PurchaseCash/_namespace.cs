// Stand-in written from the program's callers: namespace BRITEVEX.Events.PurchaseCash is used here but not held by this program.

namespace BRITEVEX.Events.PurchaseCash
{
}
