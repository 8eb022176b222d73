using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Common
{
    /// <summary>The screen's gesture translator, one for the program (the album's shiny wand indication listens to it).</summary>
    public class GesturesTranslatorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GesturesTranslator>().AsSelf().SingleInstance();
        }
    }
}
