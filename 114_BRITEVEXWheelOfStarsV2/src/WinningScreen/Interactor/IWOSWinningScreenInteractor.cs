/*
 * Exposes a double RealBalance and a WosRewardViewModel as read-only properties, plus a
 * cancellable asynchronous Collect that takes an IViewContext and resolves to a CollectResult.
 */
namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Interactor
{
    using System.Threading;
    using System.Threading.Tasks;
    using SF.Common.UI;
    using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;

    internal interface IWOSWinningScreenInteractor
    {
        double RealBalance { get; }
        
        WosRewardViewModel Reward { get; }
        
        Task<CollectResult> Collect(IViewContext viewContext, CancellationToken token);
    }
}
