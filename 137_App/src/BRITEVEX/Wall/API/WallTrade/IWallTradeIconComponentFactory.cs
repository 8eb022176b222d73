namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>Makes a feature's icon components for the wall's trades.</summary>
    public interface IWallTradeIconComponentFactory : IWallTradeFeatureProvider
    {
        IWallTradeFeatureIconComponent CreateIconComponent();
    }
}
