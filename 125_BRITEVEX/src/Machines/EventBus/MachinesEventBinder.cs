/*
 * Lists three command bindings on the same topic, each pairing a request event name with the
 * command type that handles it and the event name its response uses, and exposes them through
 * Bindings.
 */
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Machines.EventBus
{
    public class MachinesEventBinder : BaseCommandBinder
    {
        /// <summary>
        /// Filled only in the constructor, so Bindings always yields these three, in the order
        /// added.
        /// </summary>
        private readonly List<CommandBinding> _bindings = new List<CommandBinding>();

        public MachinesEventBinder(IEventBusSubscriber subscriber) : base(subscriber)
        {
            _bindings.Add(new CommandBinding("BRITEVEX.Machines:MachinesActivity", "GetTotalBet", typeof(GetTotalBetCommand), "total_bet_response"));
            _bindings.Add(new CommandBinding("BRITEVEX.Machines:MachinesActivity", "ChangeBet", typeof(ChangeTotalBetCommand), "change_bet_response"));
            _bindings.Add(new CommandBinding("BRITEVEX.Machines:MachinesActivity", "SetBottomPanelEnabledState", typeof(SetBottomPanelEnabledStateCommand), "set_bottom_panel_enabled_state_response"));
        }

        public override IEnumerable<CommandBinding> Bindings => _bindings;
    }
}
