/*
 * Immutable data for one game launch: bonus id, hero id, game type and activation source. The
 * trigger interactor fills it from a collection response, and the play flow presenter turns it
 * into play parameters.
 */
namespace BRITEVEX.ElevatorMiniGameAsSku.Root.Model
{
    public class MiniGamePlayTriggerData
    {
        public readonly string BonusId;
        public readonly int HeroId;
        public readonly string GameType;
        public readonly string ActivationSource;

        public MiniGamePlayTriggerData(string bonusId, int heroId, string gameType, string activationSource)
        {
            BonusId = bonusId;
            HeroId = heroId;
            GameType = gameType;
            ActivationSource = activationSource;
        }
    }
}
