// 095's quick-buy offer imports it and uses nothing of it; the namespace is declared so that the using line compiles.
namespace BRITEVEX.QuickBuyOffer.Events
{
}
