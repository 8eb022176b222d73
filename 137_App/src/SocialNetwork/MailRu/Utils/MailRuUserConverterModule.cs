using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SocialNetwork.MailRu.Utils
{
    /// <summary>
    /// Registers 116's MailRuUserConverter, which 078's Mail.ru login command takes to turn the signed-in Mail.ru user
    /// into the game's social user (104's MailruModule registers its settings).
    /// </summary>
    public class MailRuUserConverterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MailRuUserConverter>().AsSelf();
        }
    }
}
