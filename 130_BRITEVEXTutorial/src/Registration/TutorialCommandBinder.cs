/*
 * Registers four command names in the "BRITEVEX.Tutorial" space with the base binder, each bound
 * to one command type, all inside the constructor so they are in place once the binder is built.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Tutorial.Command;
using BRITEVEX.Tutorial.EventBus;

namespace BRITEVEX.Tutorial.Registration
{
    /// <summary>
    /// Maps the command names in the "BRITEVEX.Tutorial" event-bus space to their handlers.
    /// </summary>
    public class TutorialCommandBinder : GenericCommandBinder
    {
        public TutorialCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.Tutorial")
        {
            Bind("HasTutorial").To<CheckTutorialAvailabilityCommand>().Build();
            // The EventBus prefix resolves to BRITEVEX.Tutorial.EventBus, the nearest enclosing
            // match, not the global EventBus namespace.
            Bind("ShowTutorial").To<EventBus.ShowTutorialCommand>().Build();
            Bind("ProccedTutorial").To<ProceedTutorialCommand>().Build();
            Bind("OpenVideoTutorial").To<OpenVideoTutorialCommand>().Build();
        }
    }
}
