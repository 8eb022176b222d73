/*
 * Shows the machine-completed popup for one adventure machine step, then completes with Unit
 * whether or not the popup could be shown. WithInfo must supply the step model and the asset key
 * before start, because OnStart reads both. OnStart waits for the popup asset bundle, creates the
 * popup, fills it from the step and customises its machine icons by machine id. Only when that
 * succeeds does it show the popup and await ShowPopup.
 */
using System;
using System.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Adventures.Controller.Machines.Controller
{
    public class AdventuresMachineCompleteController : UIControllerWithResultBase<Monosyne.Unit>,
        ICommandFactoryAware
    {
        private AdventuresMachineCompletePopup _popup;
        
        private string _specificAssetKey;

        private MachineStepModel _machineStepModel;
        private readonly ICommandFactory _commandFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;

        public AdventuresMachineCompleteController(
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler)
            : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _assetsHandler = assetsHandler;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {}

        /// <summary>
        /// Each exit path checks IsControllerAlive before Complete, so a controller that is no
        /// longer alive is never completed.
        /// </summary>
        protected override async void OnStart()
        {
            // When the download fails or the controller is no longer alive, no popup is created
            // and the method falls through to the final Complete.
            var popupAssetsDownloaded = await _assetsHandler.RequestAndWait(
               "adventures_popups_machine_completed", StopToken);
          
            if (popupAssetsDownloaded && IsControllerAlive)
            {
                // Created with CancellationToken.None rather than StopToken, so stopping does not
                // cancel creation; the alive check after it covers that case.
                _popup = await UIFactory.CreateAndInitializeAsync<AdventuresMachineCompletePopup>(CancellationToken.None);
                if(!IsControllerAlive)
                    return;

                _popup.SetData(_machineStepModel);

                // The machine id is the only key passed to the customisation, under the
                // ADVENTURES_MACHINE_ICONS group, together with _specificAssetKey.
                string machineId = _machineStepModel.MachineId.ToString();

                var customized = await _commandFactory.Get<BRITEVEX.DynamicAssets.API.IDynamicAssetsCustomizationCommand>()
                .CustomizeAsMediaByPriority(
                    _specificAssetKey,
                    "ADVENTURES_MACHINE_ICONS",
                    new string[] { machineId },
                    _popup,
                    DynamicAssetsCustomizationStrategy.All,
                    StopToken);

                // If the icons cannot be customised, the popup is not shown, but the controller
                // still completes.
                if (!IsControllerAlive || !customized)
                {
                    if (IsControllerAlive)
                        Complete(Monosyne.Unit.Nothing);
                    return;
                }

                _popup.SetAdditionalIndicationsVisibility(_machineStepModel);

                await this.ShowPopup<Monosyne.Unit>(_popup);
            }

            if (IsControllerAlive)
                Complete(Monosyne.Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The popup exists only if OnStart got past the download and creation, so it may be
            // null here.
            _popup?.DisposeIfNotNull();
        }

        public void WithInfo(MachineStepModel machineModel, string specificAssetKey)
        {
            _machineStepModel = machineModel;
            _specificAssetKey = specificAssetKey;
        }

        /// <summary>
        /// Exposes the injected factory to satisfy ICommandFactoryAware.
        /// </summary>
        public ICommandFactory CommandFactory => _commandFactory;
    }
}
