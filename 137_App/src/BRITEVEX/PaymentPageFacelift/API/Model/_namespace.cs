// Stand-in written from the program's callers: namespace BRITEVEX.PaymentPageFacelift.API.Model is used here but not held by this program.

namespace BRITEVEX.PaymentPageFacelift.API.Model
{
}
