// Stand-in for the framework's registration reminders (the sign-in framework's reminder to register a social account,
// not in the tree): the answer to "BRITEVEX.RegistrationReminders"/"ShowRegistrationReminder" (sent by the mega bonus
// after a collect). The reminder's popup and its registration flow are not in the tree, so none is shown: the command
// ends at once, as a reminder the player closed.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RegistrationReminders.API.Command.Params;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.RegistrationReminders.API.Command
{
    public class ShowRegistrationReminderCommand : EventBusCommand<ShowRegistrationReminderParams>
    {
        public ShowRegistrationReminderCommand(ResponseWithTopic responseWithTopic, IEventBusService busService)
            : base(responseWithTopic, busService)
        {
            RaiseEventOnComplete = true;
        }

        protected override Task ProcessCommand(ShowRegistrationReminderParams parameters) => Task.CompletedTask;
    }

    public class RegistrationRemindersCommandsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ShowRegistrationReminderCommand>().AsSelf();
            builder.RegisterType<RegistrationRemindersCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }

    public class RegistrationRemindersCommandBinder : GenericCommandBinder
    {
        public RegistrationRemindersCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.RegistrationReminders")
        {
            Bind("ShowRegistrationReminder").To<ShowRegistrationReminderCommand>().Build();
        }
    }
}
