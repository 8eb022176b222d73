/*
 * Bundles a view context id with a mini game context built from the caller's raw values, so
 * callers pass plain fields instead of constructing the context themselves.
 */
using BRITEVEX.ElevatorMiniGame.Api.Model;

namespace BRITEVEX.ElevatorMiniGame.Api.Parameters
{
    public class ElevatorMiniGamePlayParameters
    {
        public ElevatorMiniGamePlayParameters(string viewContextId, int heroId, string gameType, string activationSource, ElevatorMiniGamePlayMode playMode)
        {
            this.ViewContextId = viewContextId;
            // A new context is created for each parameters object, and the hero id is not checked
            // against the supported-id list.
            this.MiniGameContext = new ElevatorMiniGameContext(heroId, gameType, activationSource, playMode);
        }
        public string ViewContextId { get; }
        public ElevatorMiniGameContext MiniGameContext { get; }
    }
}
