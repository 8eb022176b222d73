// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.ShowCashLinkWinPopupProxy is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class ShowCashLinkWinPopupProxy
    {
        public virtual global::System.Threading.Tasks.Task Execute(string arg0, string arg1, global::BRITEVEX.Jackpot.API.Model.ShowCashLinkWinPopupCommandParameters data) => default;
    }
}
