// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.ShowCashLinkWinPopupCommandParameters is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class ShowCashLinkWinPopupCommandParameters
    {
        public ShowCashLinkWinPopupCommandParameters() { }
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> CreateMinigameResponse { get; set; }
        public ShowCashLinkWinPopupCommandParameters(dynamic item1) { }
    }
}
