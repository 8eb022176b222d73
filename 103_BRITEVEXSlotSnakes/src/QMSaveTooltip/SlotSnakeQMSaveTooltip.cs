using System;
using System.Threading;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotSnakes.QMSaveTooltip.View;
using XLog;

namespace BRITEVEX.SlotSnakes.QMSaveTooltip
{
    /// <summary>
    /// Shows a question-mark save tooltip under the given holder and hides it automatically five
    /// seconds after each show.
    /// </summary>
    public class SlotSnakeQMSaveTooltip : IDisposable
    {
        private readonly ContainerNode _holder;
        private readonly IUIFactory _uiFactory;

        private SlotSnakeQMSaveTooltipView _qmTooltipView;
        private GameTimer _timerForHiding;

        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotSnakeQMSaveTooltip));

        public SlotSnakeQMSaveTooltip(
            ContainerNode holder,
            IUIFactory uiFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            CancellationToken stopToken)
        {
            // Fire-and-forget asset request. A load failure is only logged and does not stop
            // construction.
            Initialize(remoteAssetsHandler, stopToken);

            _holder = holder;
            _uiFactory = uiFactory;

            // A single 5000 ms countdown, which each show restarts.
            _timerForHiding = new GameTimer(5000, GameTimer.TimerMode.Once);
            _timerForHiding.Elapsed += OnTick;
        }
        
        private async void Initialize(IRemoteAssetsHandler remoteAssetsHandler, CancellationToken stopToken)
        {
            if (!await remoteAssetsHandler.RequestAndWait("slot_snakes_qm_save_tooltip", stopToken))
            {
                Logger.Error("Resources for SlotSnakesQMSaveTooltip were not loaded");
            }
        }

        private void OnTick()
        {
            // The one-shot timer is stopped explicitly before hiding, so it does not stay armed.
            _timerForHiding.Stop();
            HideTooltip();
        }

        public void ShowTooltip(CancellationToken token)
        {
            CreateTooltip(token);
        }

        public void HideTooltip()
        {
            _timerForHiding.Stop();

            if (_qmTooltipView == null)
            {
                return;
            }

            _qmTooltipView.Tooltip_Hide();
            _qmTooltipView = null;
        }

        /// <summary>
        /// Async void: the view is created once and reused. Two quick calls before creation
        /// finishes can each create a view.
        /// </summary>
        private async void CreateTooltip(CancellationToken token)
        {
            if (_qmTooltipView == null)
            {
                _qmTooltipView = await _uiFactory.CreateAndInitializeAsync<SlotSnakeQMSaveTooltipView>(token);
                if (_qmTooltipView == null)
                {
                    Logger.Error("Showing SlotSnakeQMSaveTooltipView was failed");
                    return;
                }

                _holder.AddChild(_qmTooltipView);
            }

            // Also reached when the view already existed, so repeated calls show it again and
            // restart the hide timer.
            if (_qmTooltipView != null)
            {
                _timerForHiding.Start();
                _qmTooltipView.Tooltip_Show();
            }
        }

        public void Dispose()
        {
            _timerForHiding.Elapsed -= OnTick;
            _timerForHiding = null;

            // A view that was hidden has already been released by HideTooltip, so only a view
            // still attached is detached here.
            if (_qmTooltipView?.Parent != null)
            {
                (_qmTooltipView.Parent as ContainerNode)?.RemoveChild(_qmTooltipView);
                _qmTooltipView = null;
            }
        }
    }
}
