/*
 * Maps this module's event bus command names to the command classes that handle them, under the
 * module's command folder.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.UnlockFeature.Command
{
    public class UnlockFeatureCommandBinder : GenericCommandBinder
    {
        /// <summary>
        /// This evaluates to "BRITEVEX.UnlockFeature", the folder under which the commands below are
        /// bound.
        /// </summary>
        private const string CommandFolder = nameof(BRITEVEX) + "." + nameof(UnlockFeature);

        public UnlockFeatureCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, CommandFolder)
        {
            // Each Bind pairs an incoming command name with the command type resolved to handle
            // it, and Build completes that registration.
            Bind("CreateUnlockFeatureSubscriptionController")
                .To<CreateUnlockFeatureSubscriptionCommand>()
                .Build();

            Bind("InitUnlockFeaturesData")
                .To<InitUnlockFeaturesDataCommand>()
                .Build();
        }
    }
}
