/*
 * Declares the progress view: a fill animation started with a boosted flag and ended separately,
 * percent and jar count setters, awaitable jar-filled start and finish, a frame pulse, and bear
 * animations of which look and punch take a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Widget.Presenter.Interface
{
    public interface ICasinoGuardProgressView: IPresenterView
    {
        void StartFillAnimation(bool isBoosted);

        void EndFillAnimation();

        void SetPercentValue(double percent);

        void SetJarsCount(int amount);

        Task StartJarFilledAnimation(CancellationToken token);

        Task FinishJarFilledAnimation(CancellationToken token);
        
        IFramePulse GetFramePulse();
        
        void BearSleep();

        void BearYawn();

        void BearLook(CancellationToken token);

        void BearStress();
        
        void BearPunch(CancellationToken token);
    }
}
