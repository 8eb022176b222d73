/*
 * Links the context's cancellation token to a forced teardown of the presentation. OnInitialize
 * registers ForceKillFeaturePresentation on the token, so cancelling the source runs the
 * interactor's KillPresentation. OnDispose removes that registration.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.Character.Context;

namespace BRITEVEX.ClansMascot.Character.Cancellation
{
    internal class ClansMascotFeatureCancellationPresenter : PresenterBase
    {
        private readonly IClansMascotCharacterContext _characterContext;
        private readonly IClansMascotFeatureCancellationInteractor _featureCancellationInteractor;

        private IDisposable _subscription;

        public ClansMascotFeatureCancellationPresenter(
            IClansMascotCharacterContext characterContext,
            IClansMascotFeatureCancellationInteractor featureCancellationInteractor)
        {
            _characterContext = characterContext;
            _featureCancellationInteractor = featureCancellationInteractor;
        }

        protected override Task OnInitialize()
        {
            var ct = _characterContext.CancellationTokenSource.Token;
            // If the token is already cancelled at this point, Register runs the callback at once,
            // on this thread.
            _subscription = ct.Register(ForceKillFeaturePresentation);

            return Task.CompletedTask;
        }

        public void ForceKillFeaturePresentation()
        {
            _featureCancellationInteractor.KillPresentation();
        }

        protected override void OnDispose()
        {
            // The null check covers a dispose that happens before OnInitialize has run.
            _subscription?.Dispose();
        }
    }
}
