/*
 * Shows the mandatory-download popup for the clans feature and the current marketplace, and if the
 * popup completes while the controller is still alive, opens the marketplace's update page. The
 * controller then completes with no value, whether or not the update page was opened.
 */
using System;
using Core;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;
using XLog;
using LogManager = XLog.LogManager;
using Logger = XLog.Logger;

namespace BRITEVEX.Clans.Arena.Controller
{
    public class UpdateClientVersionPopupController : UIControllerWithResultBase
    {
        private readonly IApplicationMarketplace _applicationMarketplace;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UpdateClientVersionPopupController));

        public UpdateClientVersionPopupController(UIFactory uiFactory, IOverlayFactory overlayFactory, 
            IApplicationMarketplace applicationMarketplace) : base(uiFactory, overlayFactory)
        {
            _applicationMarketplace = applicationMarketplace;
        }
        protected override void OnInitialize()
        {}

        protected override async void OnStart()
        {
            Log.Info(LogCategory.Api | LogCategory.Feature, "Clans: Update client version popup was shown");

            // The popup is created inside CreateAndShowPopup by the passed lambda and tied to the
            // clans feature and the store's name.
            var result =
                await this.CreateAndShowPopup<Unit, UpdateClientVersionPopupController, AbstractNode>(
                    () => UIFactory
                        .CreateAndInitialize<MandatoryDownloadRequiredPopup>()
                        .ForGameAndStore(AppResources.FeatureClans, _applicationMarketplace.Name)
                        );

            // Any other result, or a controller that is no longer alive, skips opening the update
            // page.
            if (IsControllerAlive && result.IsCompleted)
            {
                _applicationMarketplace.OpenUpdatePage();
            }
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {}

        protected override void OnDispose()
        {}
    }
}
