/*
 * Adds an in-scene info button to the dynamic paytable. The "btn_info" node is found during
 * initialization, and each click is turned into an OpenPayTableEvent passed to this component's
 * HandleEvent. The constructor only forwards its dependencies to the base class. The click handler
 * is attached at initialization and detached at stop.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Constants.DynamicAssets;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions.Extensions;

namespace BRITEVEX.Machines.MfeSlotGames.Game13488
{
    internal class ChasingFirefliesPaytableComponent : DynamicPayTableComponent
    {
        private ButtonNode _btnInfo;

        /// <summary>
        /// payTableAssistant is optional and is passed through to the base as given, including
        /// null.
        /// </summary>
        public ChasingFirefliesPaytableComponent(IOverlayFactory loadingOverlayFactory,
            IEventBusSubscriber eventBusSubscriber, IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory,
            IDynamicAssetsService dynamicAssetsService, Monosyne.Game game, IPayTableAssistant payTableAssistant = null) : base(
            loadingOverlayFactory, eventBusSubscriber, remoteAssetsHandler, uiFactory, dynamicAssetsService, game,
            payTableAssistant)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _btnInfo = GameEnvironment.RootScene.BfSearch<ButtonNode>("btn_info");
            _btnInfo.Clicked += OnInfoClick;
        }

        private void OnInfoClick()
        {
            // The click is not published on the bus; the event goes straight to HandleEvent on
            // this same component.
            HandleEvent(new OpenPayTableEvent());
        }

        protected override void OnStop()
        {
            _btnInfo.Clicked -= OnInfoClick;
            base.OnStop();
        }
    }
}
