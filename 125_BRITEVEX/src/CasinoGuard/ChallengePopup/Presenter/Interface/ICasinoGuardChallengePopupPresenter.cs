/*
 * Challenge popup presenter contract: PreparePopup takes rewards, icon nodes and remaining time in
 * whole seconds with a cancellation token; DisableTouches is synchronous and Closing reports the
 * close.
 */
namespace BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;
    using BRITEVEX.CasinoGuard.Model;

    public interface ICasinoGuardChallengePopupPresenter
    {
        event Action Closing;

        Task PreparePopup(CasinoGuardRewardModel[] rewards, List<AbstractNode> icons, int timeLeftSec, CancellationToken cancellationToken);

        void DisableTouches();

        // Закрытие отложенное, для случаев когда проигрались все анимации вместо сброса окна.
        Task ClosePopup();
    }
}
