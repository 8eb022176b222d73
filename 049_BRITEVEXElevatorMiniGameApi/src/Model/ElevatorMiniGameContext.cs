/*
 * Carries the details of one mini game launch in read-only form.
 */
namespace BRITEVEX.ElevatorMiniGame.Api.Model
{
    public class ElevatorMiniGameContext
    {
        /// <summary>
        /// Stores every argument as given, with no null or range checks; each property is get-only,
        /// so the values cannot be changed after construction.
        /// </summary>
        public ElevatorMiniGameContext(int heroId, string gameType, string activationSource, ElevatorMiniGamePlayMode playMode)
        {
            this.HeroId = heroId;
            this.GameType = gameType;
            this.ActivationSource = activationSource;
            this.PlayMode = playMode;
        }

        public int HeroId { get; }

        public string GameType { get; }

        public string ActivationSource { get; }

        public ElevatorMiniGamePlayMode PlayMode { get; }
    }
}
