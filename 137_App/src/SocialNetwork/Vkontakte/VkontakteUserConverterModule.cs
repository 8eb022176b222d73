using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SocialNetwork.Vkontakte
{
    /// <summary>
    /// Registers 118's VkontakteUserConverter, which 081's Vkontakte login command takes to turn the signed-in Vkontakte
    /// user into the game's social user.
    /// </summary>
    public class VkontakteUserConverterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<VkontakteUserConverter>().AsSelf();
        }
    }
}
