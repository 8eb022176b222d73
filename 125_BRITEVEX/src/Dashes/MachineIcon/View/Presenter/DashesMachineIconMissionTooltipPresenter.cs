/*
 * Decides when the mission tooltip appears on the machine icon and closes it by click or timer.
 * TryShowMissionTooltip acts only on progress that has data and a new, non-empty unique id. On the
 * first such id it only resets the tooltip. On later ones, if a description is set, it fills and
 * shows the tooltip, listens for a click and starts the auto-close path. The auto-close waits for
 * the Collect sync, then starts a TooltipAutoCloseDelayMs delay under the view-context lock. After
 * that delay it hides the tooltip, unless the close source or the caller's token cancels first.
 */
using JetBrains.Annotations;
using Monosyne.Events;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.Common.Sync;
using BRITEVEX.Presenters.Presenter;
using System.Threading;

namespace BRITEVEX.Dashes.MachineIcon.View.Presenter
{
    public class DashesMachineIconMissionTooltipPresenter : PresenterBase<IDashesMissionTooltip>
    {
        public const int TooltipAutoCloseDelayMs = 10000;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IDashesSyncContextProvider _syncContextProvider;
        /// <summary>
        /// Cancelled on every new show and every hide, which ends a pending auto-close started with
        /// a token linked to it.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _closeCts = new RepeatableCancellationTokenSource();
        /// <summary>
        /// Links the close source with the caller's token so either can stop the timer. It is
        /// disposed and replaced on each show.
        /// </summary>
        private CancellationTokenSource _linkedTokenSource;
        private MissionType _missionType;
        /// <summary>
        /// Stays empty until the first id is recorded, which is what IsFirstTime tests.
        /// </summary>
        private string _lastUniqueId = string.Empty;
        private string _missionDescription = string.Empty;
        private IViewContext _viewContext;
        public bool IsFirstTime => string.IsNullOrEmpty(_lastUniqueId);
        public bool IsTooltipAvailable => IsFirstTime == false && string.IsNullOrEmpty(_missionDescription) == false;

        public DashesMachineIconMissionTooltipPresenter([NotNull] PresenterParameters parameters, [NotNull] IDelayWrapper delayWrapper, [NotNull] IDashesSyncContextProvider syncContextProvider) : base(parameters)
        {
            _delayWrapper = delayWrapper;
            _syncContextProvider = syncContextProvider;
        }

        public void WithParameters(string missionDescription, MissionType missionType, IViewContext viewContext)
        {
            _missionDescription = missionDescription;
            _missionType = missionType;
            _viewContext = viewContext;
        }

        public void TryShowMissionTooltip(ChallengeRulesModel progress, CancellationToken token)
        {
            var newUniqueId = progress.UniqueId;
            // Example: ids arriving as null, then "m1", "m1" again, then "m2". Null and the repeat
            // are ignored. "m1" only resets the tooltip and is recorded, because it is the first
            // id. "m2" shows the tooltip if a description is set.
            var mustShow = progress.HasNoData == false && _lastUniqueId != newUniqueId && string.IsNullOrEmpty(newUniqueId) == false;
            if (mustShow)
            {
                if (IsTooltipAvailable)
                {
                    // Stops any timer left from an earlier show before the tooltip is reset and
                    // refilled.
                    _closeCts.Cancel();
                    View.DisableMissionTooltip();
                    View.SetMissionDescription(_missionDescription);

                    if (_missionType == MissionType.Super)
                    {
                        View.AsSuperChallenge();
                    }
                    else
                    {
                        View.AsRegularChallenge();
                    }

                    View.ShowMissionTooltip();
                    SubscribeOnTooltipClick();
                    _linkedTokenSource?.Dispose();
                    _linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_closeCts.Token, token);
                    TryRunAutoCloseTimeout(_linkedTokenSource.Token);
                }
                else
                {
                    if (IsFirstTime)
                    {
                        View.DisableMissionTooltip();
                    }
                }

                _lastUniqueId = newUniqueId;
            }
        }

        private async void TryRunAutoCloseTimeout(CancellationToken token)
        {
            await _syncContextProvider.Wait(DashesSyncType.Collect, token);
            // Checking again here means a show cancelled during the Collect wait never takes the
            // lock or starts a timer.
            if (token.IsCancellationRequested)
            {
                return;
            }

            using (await _viewContext.Lock(token))
            {
                RunAutoCloseTimeout(token);
            }
        }

        private void RunAutoCloseTimeout(CancellationToken token)
        {
            _delayWrapper
                .Delay(TooltipAutoCloseDelayMs, token)
                .Then(HideTooltip, token);
        }

        private void SubscribeOnTooltipClick()
        {
            UnsubscribeFromTooltipClick();
            View.TooltipClicked += OnTooltipClicked;
        }

        private void UnsubscribeFromTooltipClick()
        {
            View.TooltipClicked -= OnTooltipClicked;
        }

        private void OnTooltipClicked(AbstractTouchEvent e)
        {
            // Accepts the event, then hides the tooltip through the same path the timer uses.
            e.Accept();
            HideTooltip();
        }

        private void HideTooltip()
        {
            _closeCts.Cancel();
            UnsubscribeFromTooltipClick();
            View.HideMissionTooltip();
        }

        protected override void OnViewDispose()
        {
            UnsubscribeFromTooltipClick();
            _linkedTokenSource?.Dispose();
            _linkedTokenSource = null;
            _closeCts.Dispose();
            base.OnViewDispose();
        }
    }
}
