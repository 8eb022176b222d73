/*
 * Fetches the album collection for a controller and returns AlbumCollectionModel.Empty instead of
 * throwing when the fetch gives up. Execute first checks that the controller is still alive. It
 * then wraps the gallery service call in two execution strategies: RetryIfNoInternetWithPopup,
 * bound to the controller's view context and stop token, and ExecuteOnRecoverableException, which
 * calls ShowMaintenancePopup. IsControllerAlive guards both the entry and the popup path, because
 * the popup callback can run after the controller is gone.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Controllers.Infra;
using Core.Controllers.Infra.Events;
using Core.Utils;
using EventBus.Extensions;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Factories.V3;
using BRITEVEX.Shared.Collectible.UI;
using BRITEVEX.Shared.Collectibles.Event;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.SlotoCards.Album.Controller;
using BRITEVEX.SlotoCards.Album.Model;
using BRITEVEX.SlotoCards.API.Data;
using BRITEVEX.SlotoCards.Data.Model.Hero;
using BRITEVEX.SlotoCards.MainGallery.Controller;
using BRITEVEX.SlotoCards.MainGallery.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Extensions;
using BRITEVEX.SlotoCards.MainGallery.Service;
using BRITEVEX.SlotoCards.Options;
using BRITEVEX.SlotoCards.UI;
using BRITEVEX.TextResources;
using BRITEVEX.Shared.Collectibles;


namespace BRITEVEX.SlotoCards.Command
{
    public class GetCollectionModelSafeCommand
    {
        private readonly IGalleryService _galleryService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;

        public GetCollectionModelSafeCommand(IGalleryService galleryService, IExecutionStrategies executionStrategies, IOverlayFactory overlayFactory, UIFactory uiFactory)
        {
            _galleryService = galleryService;
            _executionStrategies = executionStrategies;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// Returns Empty at once for a stopping controller, so no request or popup is started for
        /// it.
        /// </summary>
        public async Task<AlbumCollectionModel> Execute(ControllerBase controller)
        {
            if(!IsControllerAlive(controller))
                return AlbumCollectionModel.Empty;

            // The fetch is wrapped by the strategies in the order written. Each strategy is given
            // Empty as its fallback value, and the retry is tied to the controller's StopToken.
            return await Exec
                .AsyncBlock(() => _galleryService.GetAlbumCollection())
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, controller.ViewContext, AlbumCollectionModel.Empty, controller.StopToken))
                .With(func => _executionStrategies.ExecuteOnRecoverableException(func, () => ShowMaintenancePopup(controller), AlbumCollectionModel.Empty))
                .Build();
        }

        /// <summary>
        /// Runs only as the recoverable-exception callback. It returns a completed task rather than
        /// null, so the strategy can still await it.
        /// </summary>
        private Task ShowMaintenancePopup(ControllerBase controller)
        {
            // We may come here during error callbacks after controller has been disposed
            if (!IsControllerAlive(controller))
                return TaskUtils.CompletedTask;

            // The factory lambda builds an UnderMaintenancePopup with the sorry title and two
            // lines of error-config text.
            return controller.CreateAndShowPopup(_overlayFactory,
                () => _uiFactory.CreateAndInitialize<UnderMaintenancePopup>()
                    .WithTitle(AppResources.TitleSorry)
                    .WithText(AppResources.SlotoCards_ErrorConfig_Line2, AppResources.SlotoCards_ErrorConfig_Line3));
        }

        /// <summary>
        /// A controller counts as alive only in the Paused or Run state with no cancellation
        /// requested on its StopToken. Every other state yields false.
        /// </summary>
        private Boolean IsControllerAlive(ControllerBase controller)
        {
            return (controller.State == ControllerState.Paused
                    || controller.State == ControllerState.Run)
                   && !controller.StopToken.IsCancellationRequested;
        }
    }
}
