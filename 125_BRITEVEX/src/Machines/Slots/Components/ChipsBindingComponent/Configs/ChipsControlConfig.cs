/*
 * Describes one control entry: the node to bind, the kind of control, and what triggers its
 * animations.
 */
using SF.Common.Dto;
using BRITEVEX.Machines.Slots.Components.Utils.EventBus;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs
{
    public class ChipsControlConfig : IDto
    {
        public string ResourceId;
        public SceneType RootScene;
        public ChipsControlType ControlType;
        public ChipsControlSettings ChipsSettings;
        /// <summary>
        /// Null means the init animation plays at start; otherwise it plays on each listed event.
        /// </summary>
        public EventBusEvent[] EventsInitControl;
        public EventBusEvent[] EventsUpdateControl;
        /// <summary>
        /// When true, every data change animates and EventsUpdateControl is ignored.
        /// </summary>
        public bool UpdateImmediately;
        public int Duration;
        public FormatterType FormatterType;
    }
}
