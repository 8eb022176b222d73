/*
 * Makes the default pay table popup a DynamicPaytablePopup that shows pay values, while page-based
 * display and the fallback to this default popup come from GenericPayTableComponent.
 * CreatePaytablePopup uses CustomPath when it is not empty, then draws StartGameResponse.PayTable
 * into the popup before returning it for showing.
 */
using System;
using EventBus;
using Monosyne;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Machines.Slots.Components.PayTable
{
    internal class DynamicPayTableComponent : GenericPayTableComponent
    {
        public DynamicPayTableComponent(IOverlayFactory loadingOverlayFactory, 
            IEventBusSubscriber eventBusSubscriber, IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory,
            IDynamicAssetsService dynamicAssetsService, Game game, IPayTableAssistant payTableAssistant = null) : base(loadingOverlayFactory,
            eventBusSubscriber, remoteAssetsHandler, uiFactory, dynamicAssetsService, game, payTableAssistant)
        {
        }

        protected override PaytablePopup CreatePaytablePopup(MachinesUIFactory machinesUiFactory)
        {
            DynamicPaytablePopup paytablePopup;

            // An empty path selects the popup's default resource, as in the base class.
            if (string.IsNullOrEmpty(CustomPath))
            {
                paytablePopup = machinesUiFactory.CreateAndInitialize<DynamicPaytablePopup>();
            }
            else
            {
                try
                {
                    paytablePopup = machinesUiFactory.CreateAndInitialize<DynamicPaytablePopup>(CustomPath);
                }
                catch (Exception)
                {
                    paytablePopup = machinesUiFactory.CreateAndInitialize<DynamicPaytablePopup>(CustomPath);
                }
            }

            // Pay values are drawn into every popup created here, whichever path was used, so
            // StartGameResponse must be set before the pay table is opened.
            paytablePopup.DrawPayValues(StartGameResponse.PayTable);

            return paytablePopup;
        }
    }
}
