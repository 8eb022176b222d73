/*
 * Lets game data swap the bottom panel's presenter factory for a multiplier factory, and uses the
 * bottom panel itself as the max bet tooltip.
 */
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Newtonsoft.Json;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    internal class FaceliftMaxBetTooltipMultiplierBottomPanelComponent : FaceliftBottomPanelComponent, IFeatureCore
    {
        private IMaxBetTooltip _tooltip;

        public FaceliftMaxBetTooltipMultiplierBottomPanelComponent(Game game, BetManager betManager,
            UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, 
                eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
        {
        }

        public override IMaxBetTooltip GetMaxBetTooltip()
        {
            // The panel object itself serves as the tooltip, so CreateMaxBetTooltipBlock in the
            // default factory wraps the bottom panel.
            return BottomPanel;
        }

        public void InitData(Dictionary<string, object> data)
        {
            // A dictionary with only one entry is ignored, even when that entry is
            // "CustomPresentFactory". The swap needs the flag plus at least "PresenterParams".
            if (data == null || data.Count<=1)
            {
                return;
            }

            if (data.ContainsKey("CustomPresentFactory"))
            {
                // Only presenters created after this assignment use the new factory. WaysCount
                // defaults to 1024 when absent, and a value such as "243" or 243 becomes 243
                // through Convert.ToInt32. The response is read through a delegate, so each call
                // gets the response current at that moment. PresenterParams must be present, and
                // its ToString text is parsed as a JSON object.
                PresenterFactory = new MultiplierFaceliftBottomPanelPresenterFactory(
                    data.ContainsKey("WaysCount") ? System.Convert.ToInt32(data["WaysCount"]) : 1024,
                    () => GameEnvironment.ResponseHolder.CurrentResponse,
                    JsonConvert.DeserializeObject<Dictionary<string, object>>(data["PresenterParams"].ToString()));
            }
        }
    }
}
