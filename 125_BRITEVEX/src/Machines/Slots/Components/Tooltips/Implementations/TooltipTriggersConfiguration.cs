/*
 * Fluent builder that maps an event-bus id to the tooltip ids to show or to hide when that event
 * fires.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations
{
    /// <summary>
    /// Конфигурация того как именно вызываются тултипы
    /// Ключ - id eventBus'а
    /// Значение - id тултипа
    /// </summary>
    public class TooltipTriggersConfiguration
    {
        public readonly Dictionary<string, string[]> ShowTriggers = new Dictionary<string, string[]>();
        public readonly Dictionary<string, string[]> HideTriggers = new Dictionary<string, string[]>();

        public TooltipTriggersConfiguration ShowOnTrigger(string eventId, params string[] tooltipIds)
        {
            // Dictionary.Add throws if the same event id is registered twice in one table. Each
            // call returns this so that calls can be chained.
            ShowTriggers.Add(eventId, tooltipIds);
            return this;
        }
        
        public TooltipTriggersConfiguration HideOnTrigger(string eventId, params string[] tooltipIds)
        {
            HideTriggers.Add(eventId, tooltipIds);
            return this;
        }
    }
}
