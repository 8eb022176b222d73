// Written from the program's callers: BRITEVEX.Jackpot.API.Model.ShowCashLinkWinPopupCommandParameters is used here but not held by this program.
// What the cash link win popup command is given: the create-minigame answer it awaits itself.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class ShowCashLinkWinPopupCommandParameters
    {
        public ShowCashLinkWinPopupCommandParameters() { }

        public ShowCashLinkWinPopupCommandParameters(global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> createMinigameResponse)
        {
            CreateMinigameResponse = createMinigameResponse;
        }

        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> CreateMinigameResponse { get; set; }
    }
}
