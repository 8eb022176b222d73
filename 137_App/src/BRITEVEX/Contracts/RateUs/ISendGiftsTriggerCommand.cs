// Stand-in written from the program's callers: BRITEVEX.Contracts.RateUs.ISendGiftsTriggerCommand is used here but not held by this program.

namespace BRITEVEX.Contracts.RateUs
{
    public partial interface ISendGiftsTriggerCommand
    {
        global::System.Threading.Tasks.Task Execute(global::SF.Common.Controllers.Infra.UIControllerWithResultBase controller, dynamic megaWin);
    }
}
