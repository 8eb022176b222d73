/*
 * Creates the two views a pachinko game needs through the UI factory, first the ball and then the
 * popup, and returns them as a popup-and-ball tuple. The ball view type depends on the board type:
 * "pachinko-classic" gets PachinkoGameBallView and any other value gets PachinkoGameHeatBallView.
 * A failed creation or a cancellation makes Execute return null after disposing the views already
 * created, so the caller owns the views only when it gets a non-null tuple.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.Pachinko.Simulation;
using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoCreateViewsCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PachinkoCreateViewsCommand");
        
        private readonly UIFactory _uiFactory;

        public PachinkoCreateViewsCommand(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// The token is checked after each await, so a view that finished creating after
        /// cancellation is disposed here instead of being returned to the caller.
        /// </summary>
        public async Task<Tuple<PachinkoGamePopup, IPachinkoBall>> Execute(string boardType, CancellationToken token)
        {
            IPachinkoBall ball;
            if (boardType == "pachinko-classic")
            {
                ball = await _uiFactory.CreateAndInitializeAsync<PachinkoGameBallView>(token);
            }
            else
            {
                ball = await _uiFactory.CreateAndInitializeAsync<PachinkoGameHeatBallView>(token);
            }
            
            if (ball == null)
            {
                Log.Info("Can't create pachinko ball view.");
                return null;
            }
            
            // Only the ball exists at this point, so it is the only view to release before giving
            // up.
            if (token.IsCancellationRequested)
            {
                ball.DisposeIfNotNull();
                Log.Info("Pachinko game stopped, ball view disposed.");
                return null;
            }

            var popup = await _uiFactory.CreateAndInitializeAsync<PachinkoGamePopup>(token);
            
            if (popup == null)
            {
                ball.DisposeIfNotNull();
                Log.Info("Can't create pachinko popup view.");
                return null;
            }
            
            if (token.IsCancellationRequested)
            {
                popup.DisposeIfNotNull();
                ball.DisposeIfNotNull();
                Log.Info("Pachinko game stopped, ball and popup views disposed.");
                return null;
            }
            
            return new Tuple<PachinkoGamePopup, IPachinkoBall>(popup, ball);
        }
    }
}
