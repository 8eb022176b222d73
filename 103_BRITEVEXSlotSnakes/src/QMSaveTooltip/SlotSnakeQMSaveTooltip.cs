/*
 * Shows a tooltip view inside a given holder node and hides it again when a one-shot timer fires.
 * The constructor starts an unawaited load of the tooltip's remote resources and creates a
 * one-shot GameTimer of 5000. ShowTooltip creates the view on first use, attaches it to the
 * holder, starts the timer and posts the show state. HideTooltip, called directly or from the
 * timer's Elapsed handler, posts the hide state but keeps the view attached. Dispose unhooks the
 * timer and detaches the view.
 */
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
    public class SlotSnakeQMSaveTooltip : IDisposable
    {
        private readonly ContainerNode _holder;
        private readonly IUIFactory _uiFactory;

        private SlotSnakeQMSaveTooltipView _qmTooltipView;
        private GameTimer _timerForHiding;
        /// <summary>
        /// True only while the factory call is awaited, so overlapping ShowTooltip calls create a
        /// single view; an overlapping call returns without showing anything.
        /// </summary>
        private bool _isCreatingView;
        /// <summary>
        /// Set on show and cleared on hide, so a second HideTooltip, or a timer tick after a manual
        /// hide, posts nothing.
        /// </summary>
        private bool _isShown;

        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotSnakeQMSaveTooltip));

        public SlotSnakeQMSaveTooltip(
            ContainerNode holder,
            IUIFactory uiFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            CancellationToken stopToken)
        {
            // Initialize is async void and not awaited, so the constructor returns before the
            // resources load; a failed load is only logged.
            Initialize(remoteAssetsHandler, stopToken);

            _holder = holder;
            _uiFactory = uiFactory;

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

            // The view is kept for the next show, so its hide animation can play out.
            if (_qmTooltipView == null || !_isShown)
            {
                return;
            }

            _qmTooltipView.Tooltip_Hide();
            _isShown = false;
        }

        /// <summary>
        /// Async void: the view is created once and reused. A call made while creation is still
        /// in progress does not create another view.
        /// </summary>
        private async void CreateTooltip(CancellationToken token)
        {
            if (_qmTooltipView == null)
            {
                if (_isCreatingView)
                {
                    return;
                }

                _isCreatingView = true;
                try
                {
                    _qmTooltipView = await _uiFactory.CreateAndInitializeAsync<SlotSnakeQMSaveTooltipView>(token);
                }
                finally
                {
                    _isCreatingView = false;
                }
                // A null result from the factory is logged and nothing is shown; the view field
                // stays null, so the next ShowTooltip tries creation again.
                if (_qmTooltipView == null)
                {
                    Logger.Error("Showing SlotSnakeQMSaveTooltipView was failed");
                    return;
                }

                _holder.AddChild(_qmTooltipView);
            }

            if (_qmTooltipView != null)
            {
                _timerForHiding.Start();
                _qmTooltipView.Tooltip_Show();
                _isShown = true;
            }
        }

        public void Dispose()
        {
            _timerForHiding.Elapsed -= OnTick;
            _timerForHiding = null;

            // The view, shown or hidden, stays attached until here.
            if (_qmTooltipView?.Parent != null)
            {
                (_qmTooltipView.Parent as ContainerNode)?.RemoveChild(_qmTooltipView);
                _qmTooltipView = null;
            }
        }
    }
}
