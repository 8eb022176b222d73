namespace BRITEVEX.Wall.API.WallTrade.Models
{
    /// <summary>How many of an item the player has; one is taken off when the player gives one.</summary>
    public interface IWallTradeFeatureItemAmountModel
    {
        long Amount { get; }

        void MinusOneItem();
    }
}
