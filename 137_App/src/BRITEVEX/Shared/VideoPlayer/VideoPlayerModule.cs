using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.InApp.Views;
using BRITEVEX.VideoPlayer.Factory;

namespace BRITEVEX.Shared.VideoPlayer
{
    /// <summary>
    /// The video player's module, named by ModulesRegistratorCommand: the command that makes a player for a video's address
    /// and the in-app popup that plays it (the tutorial's and the feature info's videos). The feature's own helpers in this
    /// namespace (alignment, stream provider) are static or made by their callers.
    /// </summary>
    public class VideoPlayerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CreateVideoPlayerCommand>().AsSelf();
            builder.RegisterType<InAppVideoPopup>().AsSelf();
        }
    }
}
