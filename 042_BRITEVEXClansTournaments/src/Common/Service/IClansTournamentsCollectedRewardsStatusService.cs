/*
 * Declares a service that tracks collected reward ids and ownership of the win popup.
 * TryTakeWinPopupOwnership reports success as a bool and returns a CancellationTokenSource through
 * an out parameter. ForceTakeWinPopupOwnership returns a CancellationTokenSource directly.
 */
using System.Threading;
namespace BRITEVEX.ClansTournaments.Common.Service
{
    public interface IClansTournamentsCollectedRewardsStatusService
    {
        bool IsRewardAlreadyCollected(string rewardId);
        void MarkRewardAsCollected(string rewardId);

        bool TryTakeWinPopupOwnership(out CancellationTokenSource tokenSource);

        CancellationTokenSource ForceTakeWinPopupOwnership();
    }
}
