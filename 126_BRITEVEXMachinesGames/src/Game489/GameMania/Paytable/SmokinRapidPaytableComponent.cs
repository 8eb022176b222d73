/*
 * Paytable component that adds a game mania meter button to the generic paytable flow. A click on
 * the meter button sends an OpenGameManiaPayTableEvent through this class's HandleEvent, which
 * raises a flag while the base handling runs. While that flag is set, ShowPayTable shows a locally
 * built paytable popup. Otherwise it requests the remote GenericPayTable assets and pages. The
 * meter nodes are looked up once in OnInitialize, and the click handler is removed in OnDispose.
 */
using EventBus;
using Facebook.Common;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using SF.Common.ViewModelLocator;
using BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.Machines.Slots.Games.Common.BonusGames.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.PayTable.GenericPopup;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.AutofacExtensions.Controllers;
using Core.Controllers.Infra.Events;
using System;

namespace BRITEVEX.Machines.Games.Game489.GameMania.Paytable
{
    public class SmokinRapidPaytableComponent : GenericPayTableComponent
    {
        private ControlNode _gameManiaMeter;
        private ControlNode _gameManiaMeterActiveNode;
        private ButtonNode _gameManiaMeterBtnActive;

        private string _assetId;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// True only while base.HandleEvent runs for an OpenGameManiaPayTableEvent; reset right
        /// afterwards.
        /// </summary>
        private bool _shouldUseLocalPayTable = false;

        public SmokinRapidPaytableComponent(IOverlayFactory loadingOverlayFactory, IEventBusSubscriber eventBusSubscriber,
                IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory,
                IDynamicAssetsService dynamicAssetsService, Monosyne.Game game,
                IPayTableAssistant payTableAssistant = null) : base(loadingOverlayFactory, eventBusSubscriber,
            remoteAssetsHandler, uiFactory, dynamicAssetsService, game, payTableAssistant)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Key of the remote paytable pages passed to GetPages, e.g. ResourceId 7 gives
            // payTablePages_7.
            _assetId = $"payTablePages_{ResourceId}";
            _gameManiaMeter = GameEnvironment.RootScene.BfSearch<ControlNode>("GM");
            _gameManiaMeterActiveNode = _gameManiaMeter.BfSearch<ControlNode>("GM_active");
            _gameManiaMeterBtnActive = _gameManiaMeterActiveNode.BfSearch<ButtonNode>("btn_GM");

            _gameManiaMeterBtnActive.Clicked += OnMeterClick;
        }

        protected override bool HandleEvent(IEvent e)
        {
            switch (e)
            {
                case OpenGameManiaPayTableEvent _:
                    _shouldUseLocalPayTable = true;
                    break;
            }

            var ret = base.HandleEvent(e);

            // The flag is reset whatever the event was, so later paytable opens use the remote
            // pages again. ShowPayTable reads the flag before its first await, so only calls
            // started synchronously inside the base handling see it set.
            _shouldUseLocalPayTable = false;

            return ret;
        }

        protected override async Task ShowPayTable(AbstractNode sound)
        {
            // Any await can outlive the component, so liveness and disposal are rechecked before
            // and after every asynchronous step.
            if (!IsControllerAlive || DisposeToken.IsCancellationRequested)
                return;

            if (_shouldUseLocalPayTable)
            {
                await ShowLocalPayTable(sound);
                return;
            }

            var assetsAreLoaded = await _remoteAssetsHandler.RequestAndWait("GenericPayTable", StopToken);

            if (!IsControllerAlive || DisposeToken.IsCancellationRequested)
                return;

            // If the assets fail to load, nothing is shown.
            if (assetsAreLoaded)
            {
                var popup = await _uiFactory.CreateAndInitializeAsync<GenericPayTablePopup>(StopToken);

                if (!IsControllerAlive || DisposeToken.IsCancellationRequested)
                    return;

                var pages = await GetPages(_assetId);

                if (!IsControllerAlive || DisposeToken.IsCancellationRequested)
                    return;

                await this.CreateAndShowPopup(LoadingOverlayFactory,
                    () => popup.WithSoundsScene(sound).WithPages(pages.ToArray()));
            }
        }

        private void OnMeterClick()
        {
            // Goes through this class's HandleEvent so the local-paytable flag is set before the
            // base handling runs.
            HandleEvent(new OpenGameManiaPayTableEvent());
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _gameManiaMeterBtnActive.Clicked -= OnMeterClick;
        }

        private async Task ShowLocalPayTable(AbstractNode sound)
        {
            // With the global view context, the popup gets the snapshot-back showing behaviour,
            // scaled to the game view's horizontal scale; otherwise no showing behaviour is
            // passed.
            await this.CreateAndShowPopup(LoadingOverlayFactory,
                                    () => CreatePaytablePopup(MachinesUIFactory)
                                    .WithSoundsScene(sound),
                                    showingBehavior: UseGlobalViewContext ? ViewContext.ShowingBehaviors<AbstractNode>
                                    .SnapshotBackShowingBehavior()
                                    .ConfigureScale(setting
                                        => setting.ScaleTo = GameViewContext.View.TransformModel.Scale
                                            .X)
                                    : null);
        }
    }
}
