// Stand-in for the framework's service popups ("ServicePopups" on the event bus, not in the tree): the "ContactSupport"
// command, which asks the player to contact support. The popup is a blank placeholder ("ContactSupportPopup") drawn on
// the caller's view until its close button ("closeBtn") is tapped; each request is kept (Requests) and the command
// completes at once, as after the player closed the popup.
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.ServicePopups
{
    public class ServicePopupsStandIn
    {
        private readonly List<ContactSupportBusCommandParams> _requests = new List<ContactSupportBusCommandParams>();

        public IReadOnlyList<ContactSupportBusCommandParams> Requests
        {
            get { lock (_requests) return _requests.ToArray(); }
        }

        internal void Add(ContactSupportBusCommandParams request)
        {
            lock (_requests)
                _requests.Add(request);
        }
    }

    public class ContactSupportCommand : EventBusCommand<ContactSupportBusCommandParams>
    {
        private readonly ServicePopupsStandIn _popups;

        public ContactSupportCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, ServicePopupsStandIn popups)
            : base(responseWithTopic, busService)
        {
            _popups = popups;
            RaiseEventOnComplete = true;
        }

        protected override Task ProcessCommand(ContactSupportBusCommandParams param)
        {
            _popups.Add(param);
            var canvas = param.ViewContext?.View;
            if (canvas != null)
            {
                var popup = new ControlNode(canvas.Game) { Id = "ContactSupportPopup", IsPlaceholder = true };
                popup.FindById<ButtonNode>("closeBtn").Clicked += () => popup.Parent?.RemoveChild(popup);
                canvas.AddChild(popup);
            }
            return Task.CompletedTask;
        }
    }

    public class ServicePopupsCommandBinder : GenericCommandBinder
    {
        public ServicePopupsCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "ServicePopups")
        {
            Bind("ContactSupport").To<ContactSupportCommand>().Build();
        }
    }

    public class ServicePopupsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ServicePopupsStandIn>().AsSelf().SingleInstance();
            builder.RegisterType<ContactSupportCommand>().AsSelf();
            builder.RegisterType<ServicePopupsCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }
}
