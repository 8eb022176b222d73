/*
 * Collects the reward for one completed set and plays the coin animation toward a target node. The
 * presenter completes with true when it reaches the animation, and with false otherwise. For
 * albums that support bonus rewards, the bonus is collected first. If that collect fails, or the
 * feature is disabled, an error popup is shown and the result is false. Albums without that
 * support go straight to the animation.
 */
using SF.Common;
using Autofac;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Completion.Common.Animation;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Flow;
using Monosyne;
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;
using XLog;
using JetBrains.Annotations;
using BRITEVEX.UserBonuses.API.Extension;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Presenter
{
    internal class SetCompletionCollectPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionCollectPresenter));

        [NotNull] private readonly ISetCompletionCollectInteractor _interactor;

        [NotNull] private readonly IShowCoinsAnimationCommand _showCoinsAnimationCommand;

        [NotNull] private readonly IOverlay _overlay;

        [NotNull] private readonly Parameters _parameters;

        [NotNull] private readonly SetCompletionInfo _setCompletionInfo;

        public SetCompletionCollectPresenter(
            [NotNull] ISetCompletionCollectInteractor interactor,
            [NotNull] IShowCoinsAnimationCommand showCoinsAnimationCommand,
            [NotNull] IOverlay overlay,
            [NotNull] Parameters parameters)
        {
            _interactor = interactor;
            _showCoinsAnimationCommand = showCoinsAnimationCommand;
            _overlay = overlay;
            _parameters = parameters;

            _setCompletionInfo = parameters.SetCompletionInfo;
        }

        protected override Task OnInitialize()
        {
            // The bool from Collect is passed to Complete as the presenter's result.
            Collect()
                .Then(Complete, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }
        /// <summary>
        /// Passed to AddChild to set up the error popup's child container, so the popup uses the
        /// single-set texts.
        /// </summary>
        private static void ConfigureErrorText(ContainerBuilder builder)
        {
            builder.RegisterType<SetCompletionCollectErrorTextsProvider>()
                   .As<IGenericErrorTextsProvider>();
        }

        private async Task<bool> Collect()
        {
            // If the album does not support bonus rewards, nothing is collected here and the flow
            // continues to the animation with the result true.
            if (_interactor.IsRewardWithBonusesSupported(_setCompletionInfo.AlbumId))
            {
                bool isCollected = await CollectRewardBonus();
                // The presenter completed while the collect was running, so it returns at once
                // without animating.
                if (Completed)
                {
                    return false;
                }

                if (!isCollected)
                {
                    return false;
                }
            }

            // A failure in the coin animation is swallowed, and the method still returns true.
            await _showCoinsAnimationCommand.Execute(_parameters.CoinsTarget, _setCompletionInfo.CoinsReward)
                                      .Catch<Unit>(_ => { }, Unit.Nothing, DisposeToken);
            
            return true;

        }

        private async Task<bool> CollectRewardBonus()
        {
            // success stays false when the feature is disabled, so the supported-but-disabled case
            // also ends in the error popup.
            var success = false;

            if (_interactor.IsRewardWithBonusEnabled())
            {
                _overlay.ShowOverlay();
                
                 // Then maps a finished collect to true, and Catch maps any failure to false, so
                 // no exception leaves this step.
                 success = await Observable.FromAsync(() => _interactor.CollectSetCompletionReward(_setCompletionInfo))
                                                .Then(x => true, DisposeToken)
                                                .Catch<bool>(ex => { }, false, DisposeToken);

                // Returning here leaves the overlay visible; OnDispose hides it.
                if (Completed)
                {
                    return false;
                }
                
                // The overlay is removed before any error popup opens.
                _overlay.HideOverlay();
            }
            else
            {
                Log.Warn($"The collecting a set-completion reward via bonus is supported but disabled.");
            }



            if (!success)
            {
                // Waits for the popup to be dismissed before reporting failure.
                await AddChild<ErrorPresenter>(ConfigureErrorText).Observe();

                return false;
            }

            // success is always true at this point.
            return success;
        }

        public class Parameters
        {
            public Parameters(SetCompletionInfo setCompletionInfo, [NotNull] ContainerNode coinsTarget)
            {
                SetCompletionInfo = setCompletionInfo;
                CoinsTarget = coinsTarget;
            }

            public SetCompletionInfo SetCompletionInfo { get; }

            [NotNull]
            public ContainerNode CoinsTarget { get; }
        }
    }
}
