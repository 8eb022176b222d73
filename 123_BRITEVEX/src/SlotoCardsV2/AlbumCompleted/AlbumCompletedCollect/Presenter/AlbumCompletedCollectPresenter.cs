/*
 * Runs the collect step of an album-completed popup and completes with true only when the reward
 * was taken. When the album supports bonus rewards, CollectRewardBonus shows an overlay and asks
 * the interactor to collect. If the collect fails, or bonuses are disabled, it opens an
 * ErrorPresenter child and yields false. Otherwise, and also when bonuses are unsupported, the
 * coins animation plays toward the given target. The overlay is hidden after a finished collect
 * and again on dispose.
 */
using Autofac;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model;
using BRITEVEX.SlotoCardsV2.Completion.Common.Animation;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Presenter
{
    internal class AlbumCompletedCollectPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("AlbumCompletedCollectPresenter");

        private readonly IAlbumCompletedCollectInteractor _interactor;
        private readonly IShowCoinsAnimationCommand _showCoinsAnimationCommand;
        private readonly IOverlay _overlay;
        private readonly Parameters _parameters;
        private readonly AlbumCompletedInfo _completedAlbum;

        public AlbumCompletedCollectPresenter(
            IAlbumCompletedCollectInteractor interactor,
            IShowCoinsAnimationCommand showCoinsAnimationCommand,
            IOverlay overlay,
            Parameters parameters)
        {
            _interactor = interactor;
            _showCoinsAnimationCommand = showCoinsAnimationCommand;
            _overlay = overlay;
            _parameters = parameters;

            // Parameters may be null here, but Collect reads _completedAlbum.AlbumId and
            // _parameters.CoinsTarget, so the presenter needs non-null parameters with a non-null
            // album.
            _completedAlbum = parameters?.CompletedAlbum;
        }

        protected override Task OnInitialize()
        {
            // Collect is not awaited, so OnInitialize returns at once. Complete then runs with
            // Collect's result unless DisposeToken is cancelled first.
            Collect()
                .Then(x => Complete(x), DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Hides the overlay in case disposal came while CollectRewardBonus had it shown, since
            // that method returns early without hiding it when Completed is set.
            _overlay.HideOverlay();
        }

        private static void ConfigureErrorText(ContainerBuilder builder)
        {
            builder.RegisterType<AlbumCompletedCollectErrorTextsProvider>()
                .As<Viper.Extensions.ErrorHandlingV2.Interactor.IGenericErrorTextsProvider>();
        }

        private async Task<bool> Collect()
        {
            if (_interactor.IsRewardWithBonusesSupported(_completedAlbum.AlbumId))
            {
                var isBonusCollected = await CollectRewardBonus();
                // If the presenter already completed while the bonus collect was pending, the
                // coins animation is skipped.
                if (Completed)
                {
                    return false;
                }

                if (!isBonusCollected)
                {
                    return false;
                }
            }

            // Any animation failure is swallowed, so a collected reward still ends as true.
            await _showCoinsAnimationCommand.Execute(_parameters.CoinsTarget, _completedAlbum.CoinsReward)
                .Catch(ex => { } ,Unit.Nothing, DisposeToken);

            return true;
        }

        private async Task<bool> CollectRewardBonus()
        {
            var success = false;

            if (_interactor.IsRewardWithBonusEnabled())
            {
                _overlay.ShowOverlay();

                success = await Observable.FromAsync(() => _interactor.CollectAlbumCompletionReward(_completedAlbum.AlbumId, _completedAlbum.Iteration))
                    .Then(x => true, DisposeToken)
                    .Catch(ex => { }, false, DisposeToken);

                if (Completed)
                {
                    return false;
                }

                _overlay.HideOverlay();
            }
            else
            {
                // Reached when bonuses are supported for the album but disabled. Success stays
                // false, so the error popup below is shown.
                Log.Warn("The collecting an album-completion reward via bonus is supported but disabled.");
            }

            if (!success)
            {
                await AddChild<ErrorPresenter>(ConfigureErrorText).Observe();
                return false;
            }

            return success;
        }

        public class Parameters
        {
            public Parameters(AlbumCompletedInfo completedAlbum, ContainerNode coinsTarget)
            {
                CompletedAlbum = completedAlbum;
                CoinsTarget = coinsTarget;
            }

            public AlbumCompletedInfo CompletedAlbum { get; }

            public ContainerNode CoinsTarget { get; }
        }
    }
}
