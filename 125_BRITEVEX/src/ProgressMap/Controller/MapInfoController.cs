/*
 * Shows the progress map info popup for one skin. On initialize it requests popup resources and
 * publishes RequestUpdateMapConfigInfo. On start, under a locked view context with an overlay, it
 * loads the map state, loads chips data if the config asks for it, and creates the popup only when
 * the map state is not empty. The popup is shown after the lock and overlay are released, and the
 * controller then completes with a MapControllerResult on every path, including a failed service
 * or a stopped controller.
 */
using System;
using System.Linq;
using System.Threading;
using Core.Log;
using Core.Operations;
using Core.Utils;
using Autofac;
using Core.Signals;
using EventBus;
using EventBus.Context;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.ProgressMap.Controller;
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.ProgressMap.Service;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.ProgressMap.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Ext;
using Monosyne.Scene.Common;

namespace BRITEVEX.ProgressMap.Controller
{
    public class MapInfoController : MapControllerBase
    {

        private readonly IEventBusService _eventBusService;
        private IDisposable _subscribes;

        public MapInfoController(Parameters parameters, UIFactory uiFactory, IOverlayFactory overlayFactory,
            IProgressMapService mapService, IChipsService chipsService, MapSelectionPopupActivator activator,
            MapSelectionConfigActivator configActivator, ControllerFactory controllerContext, 
            IEventBusService eventBusService) : base(parameters, uiFactory, overlayFactory, mapService, chipsService,
                activator, configActivator,
                controllerContext)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            ResourceProvider.RequestResources();
            _eventBusService.PublishSimple("BRITEVEX.ProgressMap", "RequestUpdateMapConfigInfo");
        }

        protected override void OnDispose()
        {
            _subscribes.DisposeIfNotNull();
            // The base OnDispose disposes the popup.
            base.OnDispose();
        }

        protected override async void OnStart()
        {
            MapModel model = MapModel.Empty;
            ChipsDtoModel chipsModel = new ChipsDtoModel();
            bool mapServiceAvailable = true;
            // The lock and the overlay are both disposed at the end of this block, before the
            // popup is shown.
            using (IViewContext lockedContext = await ViewContext.Lock(default(CancellationToken)))
            using (OverlayFactory.Show(lockedContext))
            {
                model = await MapService.GetMapState(SkinId);
                // IsEmpty compares by reference with the MapModel.Empty sentinel, so only that
                // exact instance marks the service as unavailable.
                mapServiceAvailable = !model.IsEmpty;
                if (IsControllerAlive && mapServiceAvailable)
                {
                    // Without an AverageBetKey the full chips state is fetched using the skin id
                    // as a string. With a key, only that raw value is fetched and copied into
                    // AverageBet, and a missing key leaves AverageBet at its default.
                    if (ConfigProvider.CallChips)
                    {
                        if (string.IsNullOrEmpty(ConfigProvider.AverageBetKey))
                            chipsModel = await ChipsService.GetState(SkinId.ToString());
                        else
                        {
                            ChipsRawDataDto data = await ChipsService.GetRawDataByNativeName(
                                                       new[]
                                                       {
                                                           ConfigProvider.AverageBetKey
                                                       }, SkinId, false);
                            chipsModel = new ChipsDtoModel();
                            if (data.Data.ContainsKey(ConfigProvider.AverageBetKey))
                                chipsModel.AverageBet = (double)data.Data[ConfigProvider.AverageBetKey];
                        }

                    }
                }
                // Popup stays null when the map state is empty or the controller has stopped,
                // which skips the show step below.
                if (mapServiceAvailable&&!model.IsEmpty && IsControllerAlive)
                    Popup = await ResourceProvider.CreatePopup(StopToken);
            }
            if (Popup != null && IsControllerAlive)
            {
                await ShowPopup(model, chipsModel);
            }

            // OpenMapAfterMiniGame is true only when a mini game exists and its type is not in
            // IgnoreOpenMapAfterMiniGames. For example, a mini game whose type is on that list
            // completes with false.
            Complete(new MapControllerResult(model.MiniGame,
                                             model.MiniGame!=null&&!ConfigProvider.IgnoreOpenMapAfterMiniGames.Contains(model.MiniGame.type),
                                             false,
                                             mapServiceAvailable));
        }
    }
}
