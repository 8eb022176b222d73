/*
 * Builds a TooltipManagerComponent's tooltips and triggers from the data under the simpleTooltips
 * key. The handler reads three arrays. addTooltips creates one Tooltip per entry from its id,
 * resource id, time out, close behaviour and content type. showOnTriggers and hideOnTriggers bind
 * slot event names to lists of tooltip ids in the target's trigger configuration. An unsupported
 * close behaviour or content type throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using ArtEngine;
using SF.Common.Utils;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.SlotEngine.Builders;
using static ArtEngine.Core.ArtEngine.SlotEngineExt;

namespace BRITEVEX.Machines.Slots.Components.Tooltips
{

    public class TooltipManagerConfigBuilder : BaseConfigBuilder<TooltipManagerComponent>
    {
        public TooltipManagerConfigBuilder()
        {
            Builder["simpleTooltips"] = ConfigureTooltips;
        }

        private static void ConfigureTooltips(Dictionary<string, object> data, TooltipManagerComponent target)
        {
            // All three keys must be present, since a missing one makes the dictionary indexer
            // throw KeyNotFoundException. Tooltips are added before the triggers are configured.
            AddTooltips((List<Dictionary<string, object>>)data["addTooltips"].ParseJArray(), target);
            ShowTriggerConfigurations((List<Dictionary<string, object>>)data["showOnTriggers"].ParseJArray(), target.TriggersConfiguration);
            HideTriggerConfigurations((List<Dictionary<string, object>>)data["hideOnTriggers"].ParseJArray(), target.TriggersConfiguration);
        }

        private static void ShowTriggerConfigurations(List<Dictionary<string, object>> triggers,
            TooltipTriggersConfiguration target)
        {
            triggers.Each(triggerData => 
            {
                // Each trigger entry needs an event name and a tooltips array, and every listed id
                // is bound to that event.
                string slotEvent = triggerData["event"].Str();
                string[] tooltips = triggerData["tooltips"].GetStringArr();
                target.ShowOnTrigger(slotEvent, tooltips);
            });
        }

        private static void HideTriggerConfigurations(List<Dictionary<string, object>> triggers,
            TooltipTriggersConfiguration target)
        {
            triggers.Each(triggerData => 
            {
                string slotEvent = triggerData["event"].Str();
                string[] tooltips = triggerData["tooltips"].GetStringArr();
                target.HideOnTrigger(slotEvent, tooltips);
            });
        }

        private static void AddTooltips(List<Dictionary<string, object>> tooltips, TooltipManagerComponent target)
        {
            tooltips.Each(tooltipData =>
            {
                string tooltipId = tooltipData["tooltipId"].Str();
                string resourceId = tooltipData["resourceId"].Str();
                // Convert.ToUInt32 below throws OverflowException for a negative time out.
                int timeOut = tooltipData["timeOut"].Int();
                // Close behaviour matching ignores case; an unknown or misspelled close behaviour
                // throws so bad data fails while loading.
                if (!Enum.TryParse(tooltipData["closeBehaviourType"].Str(), true, out TooltipCloseBehaviourType closeBehaviourType))
                    throw new ArgumentException($"closeBehaviourType: {tooltipData["closeBehaviourType"].Str()} for {nameof(TooltipManagerConfigBuilder)} is not supported");
                string contentType = tooltipData["contentType"].Str();
                // Only the time out and close behaviour come from the data. The idle loop stays
                // off, and the state names keep their defaults of default, show, static, idle and
                // hide.
                var tooltip = new Tooltip(tooltipId,
                    GetTooltipContent(contentType, resourceId),
                    new TooltipConfiguration(
                        Convert.ToUInt32(timeOut),
                        closeBehaviourType));
                target.AddTooltips(tooltip);
            });
        }

        private static TooltipContentBase GetTooltipContent(string contentType, string resourceId)
        {
            // Matching here is exact and case-sensitive, unlike the close behaviour, and the
            // resource id is handed to the chosen content type.
            switch (contentType)
            {
                case "internal":
                    return new InternalTooltipContent(resourceId);
                case "bottomPanel":
                    return new BottomPanelTooltipContent(resourceId);
            }

            throw new ArgumentException($"contentType: {contentType} for {nameof(TooltipManagerConfigBuilder)} is not supported");
        }
    }
}
