using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SocialNetwork.Odnoklassniki.Utils
{
    /// <summary>
    /// Registers 117's OdnoklassnikiUserConverter, which 079's Odnoklassniki login command takes to turn the signed-in
    /// Odnoklassniki user into the game's social user.
    /// </summary>
    public class OdnoklassnikiUserConverterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OdnoklassnikiUserConverter>().AsSelf();
        }
    }
}
