/*
 * Shows the player-profile maintenance popup on behalf of a controller. An overlay on the
 * controller's view context stays up while the popup is created and until ShowPopup completes.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;
using Monosyne.Ext;

namespace BRITEVEX.PlayerProfile.Command
{
    public class ShowMaintenancePopupCommand : IShowMaintenancePopupCommand
    {
        readonly IOverlayFactory _overlayFactory;
        readonly UIFactory _uiFactory;
        public ShowMaintenancePopupCommand(IOverlayFactory overlayFactory, UIFactory uiFactory)
        {
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
        }

        public async Task Execute(ControllerBase controller)
        {
            // Disposing the overlay handle at the end of the using block removes the overlay on
            // every exit path, including the early return.
            using(_overlayFactory.Show(controller.ViewContext))
            {
                var popup = await _uiFactory.CreateAndInitializeAsync<UnderMaintenancePopup>(controller.StopToken);
                // A null popup skips showing anything.
                if (popup != null)
                {
                    // The controller may have stopped while the popup was being created, so
                    // showing it is skipped.
                    if (!controller.IsAlive())
                        return;

                    await controller.ShowPopup(popup.WithTitle(AppResources.Popups_PlayerProfileMaintenance_title)
                        .WithText(AppResources.Popups_PlayerProfileMaintenance_line1, AppResources.Popups_PlayerProfileMaintenance_line2));
                }
            }
        }
    }
}
