// Which items of a feature a player may send for a trade request: any, or only duplicates (cards).
namespace BRITEVEX.Wall.WallTrade.Model
{
    public enum TradeRule
    {
        None,
        AllItems,
        OnlyDuplicates
    }
}
