/*
 * Starts and stops the in-game bingo widget as machine scenes load and unload. Start stores a root
 * token and subscribes to the machine listener. Each loaded game gets a fresh cancellation source
 * whose token travels in the context of the ShowBingoWidget command. An unload cancels that token,
 * which ends the widget the command built. Stop only unsubscribes.
 */
using System;
using System.Threading;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsBingo.API.Commands;
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.ExternalListeners;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Monitor
{
    public class BingoWidgetStartController : IBingoWidgetStartController
    {
        private readonly IMachineListener _machineListener;
        private readonly GenericCommandProxy _commandProxy;

        private CancellationTokenSource _disposeTokenSource;
        private CancellationToken _disposeToken;
        private CancellationToken _rootDisposeToken;

        public BingoWidgetStartController(IMachineListener machineListener, GenericCommandProxy commandProxy)
        {
            _machineListener = machineListener;
            _commandProxy = commandProxy;
        }

        public void Start(CancellationToken disposeToken)
        {
            // Once this root token is cancelled, later game loads start no widget.
            _rootDisposeToken = disposeToken;

            Subscribe();
        }

        public void Stop()
        {
            Unsubscribe();
        }

        private void Subscribe()
        {
            _machineListener.GameLoaded += OnGameLoaded;
            _machineListener.GameUnLoaded += OnGameUnLoaded;
        }

        private void Unsubscribe()
        {
            _machineListener.GameLoaded -= OnGameLoaded;
            _machineListener.GameUnLoaded -= OnGameUnLoaded;
        }

        private async void OnGameLoaded(IViewContext context)
        {
            if (context == null || _rootDisposeToken.IsCancellationRequested)
            {
                return;
            }

            // The source is kept so that the matching unload can cancel this widget's token.
            _disposeTokenSource = new CancellationTokenSource();
            _disposeToken = _disposeTokenSource.Token;
            // The context is built with the view context and this token; the middle argument is
            // null.
            var widgetContext = new BingoIndicationContext(context, null, _disposeToken);
            await _commandProxy.Execute("BRITEVEX.SlotoCardsBingo", "ShowBingoWidget", widgetContext);
        }

        private void OnGameUnLoaded()
        {
            // We have to cancel all already running server calls and just to dispose all
            // previously created scene nodes.
            if (_disposeToken.CanBeCanceled)
            {
                _disposeTokenSource?.Cancel();
            }

            // The reset turns a second unload into a no-op.
            _disposeTokenSource.DisposeIfNotNull();
            _disposeTokenSource = null;
            _disposeToken = default(CancellationToken);
        }
    }
}
