using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGame.Root.Router;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap
{
    /// <summary>Builds the elevator mini-game's scope for a play request (ElevatorMiniGameFeatureBuilder).</summary>
    public interface IElevatorMiniGameFeatureBuilder : IViperFeatureBuilder<ElevatorMiniGameRootRouter, ElevatorMiniGamePlayParameters>
    {
    }
}
