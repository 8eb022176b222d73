/*
 * Registers a single event-bus binding that routes the "UpdateBadges" command on "MachinesBadges"
 * to UpdateMachinesBadgesCommand. The base binder reads it through the Bindings property.
 */
namespace BRITEVEX.Games.Commands.Badges 
{
    using System.Collections.Generic;
    using EventBus;
    using EventBus.Extensions.Commands;
    using EventBus.Extensions.EventBinders;

    /// <summary>
    /// Binds to the machines badges commands
    /// </summary>
    public class MachinesBadgesCommandBinder : BaseCommandBinder
    {
        public MachinesBadgesCommandBinder(IEventBusSubscriber subscriber)
            : base(subscriber)
        {
            // Field initializers run before the base constructor call, so _bindings already exists
            // when this line runs.
            _bindings.Add(new CommandBinding("MachinesBadges", "UpdateBadges", typeof(UpdateMachinesBadgesCommand), "update_badges"));
        }

        #region Override members

        /// <summary>
        /// Bindings collection
        /// </summary>
        public override IEnumerable<CommandBinding> Bindings
        {
            get
            {
                return _bindings;
            }
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Command bindings
        /// </summary>
        private readonly List<CommandBinding> _bindings = new List<CommandBinding>();


        #endregion
    }
}
