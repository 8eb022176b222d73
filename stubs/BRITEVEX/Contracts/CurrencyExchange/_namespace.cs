// Stand-in for the BRITEVEX.Contracts.CurrencyExchange namespace, which 044's communal jackpot API imports; no type of it is used there.
namespace BRITEVEX.Contracts.CurrencyExchange
{
}
