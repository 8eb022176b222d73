// Stand-in for the framework's feature info video controller (BRITEVEX.Shared.FeatureInfoVideo.Controller): plays the
// video at VideoUrl in the in-app video popup, and ends when the popup closes; with no video (an empty address) it ends
// at once.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Shared.InApp.Views;
using BRITEVEX.VideoPlayer.Factory;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Shared.FeatureInfoVideo.Controller
{
    public class FeatureInfoVideoController : UIControllerWithResultBase
    {
        private readonly IComponentContext _componentContext;

        public FeatureInfoVideoController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IComponentContext componentContext)
            : base(uiFactory, overlayFactory)
        {
            _componentContext = componentContext;
        }

        public string VideoUrl { get; set; }

        public string VideoType { get; set; }

        public bool AllowToCloseManually { get; set; }

        public bool EnableSkipButton { get; set; }

        protected override async void OnStart()
        {
            base.OnStart();
            var player = await _componentContext.Resolve<CreateVideoPlayerCommand>().Execute(ViewContext, StopToken, VideoUrl);
            if (player.IsSuccess && IsControllerAlive)
            {
                using (var popup = _componentContext.Resolve<InAppVideoPopup>().SetData(player.VideoPlayer, true, null))
                    await ViewContext.Show(popup, StopToken, null);
            }
            Complete(Unit.Nothing);
        }
    }

    public class FeatureInfoVideoModule : BRITEVEX.AutofacExtensions.IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FeatureInfoVideoController>().ExternallyOwned();
            builder.RegisterType<Command.ShowFeatureInfoVideoCommand>().AsSelf().As<global::EventBus.Extensions.Commands.IEventBusCommand>();
            builder.RegisterType<Command.ShowFeatureInfoImageCommand>().AsSelf().As<global::EventBus.Extensions.Commands.IEventBusCommand>();
            builder.RegisterType<View.FeatureInfoImagePopup>().AsSelf();
            builder.RegisterType<Registration.FeatureInfoVideoCommandBinder>().As<global::EventBus.Extensions.Commands.IEventBusCommandsBinder>().SingleInstance();
        }
    }
}
