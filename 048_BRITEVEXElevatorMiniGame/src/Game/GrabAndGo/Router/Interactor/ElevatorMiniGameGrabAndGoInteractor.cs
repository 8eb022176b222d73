/*
 * Decides whether the hold-on step runs by asking the feature provider about the
 * SlotoShowMiniGameHoldOn feature id, queried afresh on each call.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.Router.Interactor
{
    internal class ElevatorMiniGameGrabAndGoInteractor : IElevatorMiniGameGrabAndGoInteractor
    {
        private readonly IFeatureProvider _featureProvider;

        public ElevatorMiniGameGrabAndGoInteractor(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool IsHoldOnAvailable()
        {
            return _featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoShowMiniGameHoldOn);
        }
    }
}
