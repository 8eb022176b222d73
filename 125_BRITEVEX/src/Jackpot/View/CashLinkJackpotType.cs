/*
 * Cash link jackpot kinds are numbered from one, so a default zero value matches neither.
 */
namespace BRITEVEX.Jackpot.View {
    public enum CashLinkJackpotType {
        Mega = 1,
        Super = 2
    }
}
