// Stand-in for the app's text translator (BRITEVEX.TextResources.ITranslator): the text of an AppResources entry in the
// player's language (the stand-in texts are in the one language they are written in, so a text is given back as it is).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.TextResources
{
    public interface ITranslator
    {
        string GetString(string text);
    }

    public class Translator : ITranslator
    {
        public string GetString(string text) => text;
    }

    public class TranslatorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<Translator>().As<ITranslator>().SingleInstance();
        }
    }
}
