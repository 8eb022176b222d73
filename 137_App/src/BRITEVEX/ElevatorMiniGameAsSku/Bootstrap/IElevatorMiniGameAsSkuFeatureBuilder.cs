using BRITEVEX.ElevatorMiniGameAsSku.Root.Content;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.ElevatorMiniGameAsSku.Bootstrap
{
    /// <summary>Builds the elevator-as-SKU feature's scope (ElevatorMiniGameAsSkuFeatureBuilder).</summary>
    public interface IElevatorMiniGameAsSkuFeatureBuilder : IViperFeatureBuilder<ElevatorMiniGameAsSkuRootPresenter, ElevatorMiniGameAsSkuContext>
    {
    }
}
