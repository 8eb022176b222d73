/*
 * Disposable book component controller that tries to apply a reward, is told whether it is
 * restoring, and resolves to a bool.
 */
using SF.Common.Controllers.Infra;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PetBook.BookComponents
{
    public interface IRewardableBookComponent : IControllerBase, IDisposable
    {
        Task<bool> TryApplyReward(bool isRestoring, CancellationToken cancellationToken);
    }
}
