/*
 * Names four jackpot kinds, with explicit values zero through three.
 */
namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot {
    public enum GrandSumoJackpotType {
        GrandSumo0 = 0
        ,GrandSumo1 = 1
        ,GrandSumo2 = 2
        ,GrandSumo3 = 3
    }
}
