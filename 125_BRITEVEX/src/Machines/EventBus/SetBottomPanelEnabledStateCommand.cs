/*
 * Maps a bool command parameter onto one of two aggregator events: true raises EnableBottomPanel,
 * false raises DisableBottomPanel; no Result is set and the task finishes synchronously.
 */
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Machines.EventBus
{
    public class SetBottomPanelEnabledStateCommand : EventBusCommand<bool>
    {
        /// <summary>
        /// Injected through the constructor, unlike the bet commands, which resolve their services
        /// per call.
        /// </summary>
        private readonly MachinesEventAggregator _eventAggregator;

        public SetBottomPanelEnabledStateCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, MachinesEventAggregator eventAggregator) : base(responseWithTopic, busService)
        {
            _eventAggregator = eventAggregator;
        }

        protected override Task ProcessCommand(bool isEnable)
        {
            if (isEnable)
            {
                _eventAggregator.EnableBottomPanel.Raise();
            }
            else
            {
                _eventAggregator.DisableBottomPanel.Raise();
            }

            return Task.CompletedTask;
        }
    }
}
