/*
 * Shows the higher-max-bet tooltip in the bottom panel and reports through a task when it goes
 * away. ShowResult creates a fresh completion source and starts the asynchronous Show. Show loads
 * the scene, waiting for the external_tooltips assets if needed, then attaches it under the holder
 * node, plays its show animation and subscribes the hide triggers. A timer, a touch outside the
 * allowed areas, or the idle-to-request transition each end in Dispose, which completes the task
 * with true. If the tooltip cannot be shown, the task completes with false.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet.Tooltips;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public class HmbToolTipPresenter<T> : IDisposable where T : SlotComponentBase,
        ICommandFactoryAware,
        IOverlayFactoryAware,
        IUIFactoryAware,
        INavigatorAware,
        IResourceTracker,
        IRemoteAssetsHandlerAware
    {
        private const string HolderId = "higher_max_bet_single";

        private readonly T _component;
        /// <summary>
        /// Passed to GameTimer as the delay before hiding; defaults to zero.
        /// </summary>
        private readonly int _timeInterval;

        private SceneHigherMaxBet _toolTip;
        private GameTimer _timer;
        private RectangularTouchFilter _touchFilter;

        /// <summary>
        /// Completion source of the latest ShowResult call: true means shown and then dismissed,
        /// false means not shown. TrySetResult makes later completion attempts do nothing.
        /// </summary>
        private TaskCompletionSource<bool> _tcs;

        public HmbToolTipPresenter(T component, int timeInterval = default)
        {
            _component = component;
            _timeInterval = timeInterval;
        }

        private void OnHideToolTip()
        {
            Dispose();
        }

        /// <summary>
        /// Adapter so the touch filter's event shares the same hide path as the timer.
        /// </summary>
        private void OnHideToolTip(Event @event)
        {
            OnHideToolTip();
        }

        private void Subscribe()
        {
            // The null checks keep a repeated Subscribe from creating a second timer or touch
            // filter.
            if (_timer == null)
            {
                _timer = new GameTimer(_timeInterval);
                _timer.Elapsed += OnHideToolTip;
                _timer.Start();
            }

            if (_touchFilter == null)
            {
                _touchFilter = new RectangularTouchFilter(_toolTip.Game);
                _touchFilter.TouchOutsideAllowedAreas += OnHideToolTip;

                _component.Navigator.Root.EventFilters.Add(_touchFilter);
            }

            _component.StateMachine.IdleToMakeRequest.Triggered += OnHideToolTip;
        }

        /// <summary>
        /// Each part is torn down only if present, so a second call after Dispose just removes the
        /// state-machine handler again.
        /// </summary>
        private void Unsubscribe()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Elapsed -= OnHideToolTip;
                _timer = null;
            }

            if (_touchFilter != null)
            {
                _touchFilter.TouchOutsideAllowedAreas -= OnHideToolTip;
                _component.Navigator.Root.EventFilters.Remove(_touchFilter);
                _touchFilter = null;
            }

            _component.StateMachine.IdleToMakeRequest.Triggered -= OnHideToolTip;
        }

        /// <summary>
        /// Returns null when the assets are not yet available and the request, tied to StopToken,
        /// returns false.
        /// </summary>
        private async Task<SceneHigherMaxBet> LoadRemote()
        {
            if (_component.ResourceAvailable) return CreateAndInitialize();

            if (await _component.RemoteAssetsHandler.RequestAndWait("external_tooltips", _component.StopToken))
                return CreateAndInitialize();

            return null;
        }

        private SceneHigherMaxBet CreateAndInitialize()
        {
            return _component.UIFactory.CreateAndInitialize<SceneHigherMaxBet>();
        }

        private async void Show()
        {
            var result = false;
            // Captured before the await so the check after loading refers to this call's
            // completion source.
            var tcs = _tcs;
            if (_component != null)
            {
                var toolTip = await LoadRemote();
                // Dispose may have run while the assets were loading.
                if (toolTip != null && tcs.Task.IsCompleted)
                {
                    toolTip.Dispose();
                    toolTip = null;
                }
                if (toolTip != null)
                {
                    // Without the holder node the tooltip is not attached and the task completes
                    // with false.
                    var holder = _component.Scenes.BottomPanelScene.FindById<ContainerNode>(HolderId);
                    if (holder != null)
                    {
                        _toolTip = toolTip;
                        holder.AddChild(_toolTip);
                        // Starts the show animation through the widget's state machine.
                        _toolTip.HigherMaxBet_HigherMaxBet();

                        // to prevent processing for tool tip over spin loop when stop triggered before we add tool tip
                        if (_component.StopToken.IsCancellationRequested == false)
                        {
                            Subscribe();
                            result = true;
                        }
                        else
                        {
                            Hide();
                        }
                    }
                }
            }

            // Completes with false on every path that did not subscribe; after a successful
            // subscribe, completion comes later from Dispose with true.
            if (result == false) _tcs.TrySetResult(false);
        }

        private void Hide()
        {
            if (_toolTip != null)
            {
                _toolTip.HigherMaxBet_HideHigherMaxBet();
                // Detaches the scene from its holder before disposing it.
                if (_toolTip.Parent != null) (_toolTip.Parent as ContainerNode).RemoveChild(_toolTip);
                _toolTip.Dispose();
                _toolTip = null;
            }
        }

        public Task ShowResult()
        {
            _tcs = new TaskCompletionSource<bool>();
            Show();
            return _tcs.Task;
        }

        public void Dispose()
        {
            // Completing first lets a Dispose that runs during loading mark the task done, which
            // Show detects after its await.
            if (_tcs != null) _tcs.TrySetResult(true);
            Unsubscribe();
            Hide();
        }
    }
}
