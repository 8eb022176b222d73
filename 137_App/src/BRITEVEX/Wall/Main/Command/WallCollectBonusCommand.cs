// Collects a bonus post's bonus under the overlay: the bonus service collects it by id (crediting its goods); the post
// shows collected, or failed when the collect fails.
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.Wall.Model;
using XLog;

namespace BRITEVEX.Wall.Main.Command
{
    public class WallCollectBonusCommand : IWallCollectBonusCommand
    {
        /// <summary>
        /// One logger for every instance of the command.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallCollectBonusCommand));

        private readonly IUserBonusService _userBonusService;
        private readonly IOverlayFactory _overlayFactory;

        public WallCollectBonusCommand(IUserBonusService userBonusService, IOverlayFactory overlayFactory)
        {
            _userBonusService = userBonusService;
            _overlayFactory = overlayFactory;
        }

        public async Task Execute(WallBonusMessageModel model, CancellationToken stopToken, IViewContext viewContext,
            ControlNode animationContainer)
        {
            // Only an Active bonus is collected, so tapping a post already collected or marked
            // failed does nothing.
            if (model == null || model.BonusData.State != WallInteractiveItemState.Active)
                return;

            // The using block keeps the overlay up for the whole collect and closes it even when
            // an exception escapes.
            using (_overlayFactory.Show(viewContext))
            {
                try
                {
                    // A null response from the bonus service counts as a failed collect.
                    var response = await _userBonusService.Collect(model.BonusData.BonusId);
                    if (response == null)
                        model.BonusData.SetCollectFailed();
                    else
                        model.BonusData.Collect();
                }
                catch (Exception e) when (!(e is OperationCanceledException))
                {
                    // Cancellation is not caught: it leaves the bonus state unchanged and
                    // propagates after the overlay closes, while every other error is logged and
                    // marks the post failed.
                    Log.Error($"Collecting the wall bonus {model.BonusData.BonusId} failed: {e.Message}");
                    model.BonusData.SetCollectFailed();
                }
            }
        }
    }
}
