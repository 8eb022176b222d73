/*
 * Carries the result of one answer click to the minigame core: the base click state, the parsed
 * round data and three outcome flags. Only IsWonJackpot stays writable after construction; the
 * other fields are readonly.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto
{
    public class WhoWantsToBeMillionaireClickModel : MiniGameClickModel
    {
        public readonly WhoWantsToBeMillionaireDataModel DataModel;
        public readonly bool IsWalkAway;
        public readonly bool IsWin;
        public bool IsWonJackpot;

        public WhoWantsToBeMillionaireClickModel(
            MiniGameClickState state,
            WhoWantsToBeMillionaireDataModel dataModel,
            bool isWalkAway,
            bool isWin,
            bool isWonJackpot)
            : base(state)
        {
            DataModel = dataModel;
            IsWalkAway = isWalkAway;
            IsWin = isWin;
            IsWonJackpot = isWonJackpot;
        }
    }
}
