using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Bootstrap
{
    /// <summary>
    /// Builds the rally's top panel indication (125's LevelRushTopPanelIndicationBuilder).
    /// </summary>
    public interface ILevelRushTopPanelIndicationBuilder : IViperFeatureBuilder<LevelRushRallyPromotionsPresenter, ILevelRushRallyArenaContext>
    {
    }
}
