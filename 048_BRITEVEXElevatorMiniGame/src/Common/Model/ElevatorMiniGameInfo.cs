/*
 * Immutable description of one elevator mini-game session: the hero, the game id, level and client
 * info from the bonus game model, and the play mode. IsTutorial is derived once from the client
 * info's config label.
 */
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

 namespace BRITEVEX.ElevatorMiniGame.Common.Model
{
    internal class ElevatorMiniGameInfo
    {
        public int HeroId { get; }
        public string GameId { get; }
        public BonusGameLevelsInfo LevelsInfo { get; }
        public BonusGameClientInfo ClientInfo { get; }
        public bool IsTutorial { get; }
        public ElevatorMiniGamePlayMode PlayMode { get; }

        public ElevatorMiniGameInfo(int heroId, string gameId, BonusGameLevelsInfo levelsInfo, BonusGameClientInfo clientInfo, ElevatorMiniGamePlayMode playMode)
        {
            HeroId = heroId;
            GameId = gameId;
            LevelsInfo = levelsInfo;
            ClientInfo = clientInfo;
            // True only when ConfigLabel is exactly "tutorial" (ordinal, case-sensitive); a null
            // clientInfo gives false.
            IsTutorial = clientInfo?.ConfigLabel == "tutorial";
            PlayMode = playMode;
        }
    }
}
