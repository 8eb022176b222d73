/*
 * Shows a fallback popup when a successful rewarded video is not followed by the reward popup
 * within a configured delay. On initialize it reads the delay from dynamic config and subscribes
 * to the show-video result and reward-popup-shown events. A successful result puts up an overlay
 * and starts a cancellable wait. If the reward popup appears first it cancels the wait; otherwise
 * the delay popup is shown when the wait ends. The two handlers share the current wait's token
 * source through a field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.RewardedVideos.Controller;
using BRITEVEX.TextResources;
using XLog;
using System.Threading;
using Monosyne.Ext;

namespace BRITEVEX.RewardedVideos.Controller
{
    public class RewardedVideosRewardDelayController : UIControllerBase
    {
        private const string RewardedVideosBonus = "REWARDED_VIDEOS_BONUS";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RewardedVideosRewardDelayController));
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IDynamicConfig _dynamicConfig;

        /// <summary>
        /// Milliseconds, since it is passed straight to Task.Delay; zero or negative turns the
        /// delay popup off.
        /// </summary>
        private int _rewardDelay;

        private readonly List<IDisposable> _subscriptionTokens = new List<IDisposable>();
        /// <summary>
        /// Token source of the wait in progress, or null when there is none; the reward-popup event
        /// cancels it.
        /// </summary>
        private CancellationTokenSource _cancellationSource;

        public RewardedVideosRewardDelayController(UIFactory uiFactory, IOverlayFactory overlayFactory, IEventBusSubscriber eventBusSubscriber, IDynamicConfig dynamicConfig) :
            base(uiFactory, overlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _dynamicConfig = dynamicConfig;
        }
        
        private void OnRewardPopupShowing()
        {
            Log.Info("RewardPopup is showing, cancelling delay popup.");
            // The null check means a reward popup that arrives with no pending wait does nothing.
            _cancellationSource?.Cancel();
        }

        protected override void OnInitialize()
        {
            _rewardDelay = _dynamicConfig.Get<int>("rewarded_videos:reward_delay_timeout");
            _subscriptionTokens.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.RewardedVideos",
                "RewardedVideosResultPopupShowed", OnRewardPopupShowing));
            _subscriptionTokens.Add(_eventBusSubscriber.Subscribe<bool>("BRITEVEX.RewardedVideos",
                "RewardedVideosShowVideoResult", OnVideoShowed));
        }
        
        private async void OnVideoShowed(bool isSuccess)
        {
            // Failed shows and a non-positive delay skip the wait entirely, with no overlay.
            if(_rewardDelay <= 0 || isSuccess == false)
                return;
            
            Log.Info("Waiting for reward to be created");
            var cancellationSource = new CancellationTokenSource();
            // A newer wait overwrites this field, so the reward popup cancels only the latest
            // wait; an earlier one still runs to its end.
            _cancellationSource = cancellationSource;
            // The overlay stays up for the whole wait and for any popup shown after it, and is
            // removed when the using block exits.
            using (OverlayFactory.Show(ViewContext))
            {
                try
                {
                    // Cancelling during the delay throws TaskCanceledException, which is handled
                    // below as "reward arrived".
                    await Task.Delay(_rewardDelay, cancellationSource.Token);
                    // Also catches a cancellation requested just as the delay finished, so the
                    // popup is not shown after the reward arrived.
                    if (!cancellationSource.IsCancellationRequested)
                    {
                        await ShowDelayPopup();
                    }
                }
                catch (TaskCanceledException)
                {
                    Log.Info("Bonus received, reward delay popup canceled.");
                }
                finally
                {
                    cancellationSource.Dispose();
                    // The field is cleared only if no newer wait has replaced it, so a later
                    // wait's source is not lost.
                    if (_cancellationSource == cancellationSource)
                        _cancellationSource = null;
                }
            }
        }

        private async Task ShowDelayPopup()
        {
            Log.Info("Delay timeout elapsed");
            var popup = await UIFactory.CreateAndInitializeAsync<GenericPopup>(StopToken);
            // The controller may have stopped while the popup was loading; in that case nothing is
            // shown.
            if (!IsControllerAlive) return;
            popup.WithOneButton(AppResources.Popups_btnName_Okay, AppResources.RewardedVideos_RewardDelay_Title,
                AppResources.RewardedVideos_RewardDelay_Text);
            await ShowPopup(popup);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _cancellationSource?.Dispose();
            _subscriptionTokens.DisposeAll();
        }
    }
}
