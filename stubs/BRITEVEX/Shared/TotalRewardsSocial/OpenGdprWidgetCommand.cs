// Stand-in for the framework's TRS command that opens the consent (GDPR) widget (BRITEVEX.Shared.TotalRewardsSocial.OpenGdprWidgetCommand):
// shows the OneReward web widget of the given name and completes when the player closes it.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.TotalRewardsSocial.Communicator;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Shared.TotalRewardsSocial
{
    public class OpenGdprWidgetCommand
    {
        private readonly IOneReward _oneReward;

        public OpenGdprWidgetCommand(IOneReward oneReward)
        {
            _oneReward = oneReward;
        }

        public Task Execute(IControllerBase controller, IViewContext viewContext, string widget) => _oneReward.ShowWidget(widget);
    }

    public class OpenGdprWidgetCommandModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OpenGdprWidgetCommand>();
        }
    }
}
