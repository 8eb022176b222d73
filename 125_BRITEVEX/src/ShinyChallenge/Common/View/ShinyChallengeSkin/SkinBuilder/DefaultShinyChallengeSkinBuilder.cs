/*
 * Registers the default skin as one shared IShinyChallengeSkin. Its minimal album id of 0 makes it
 * the provider's choice for any album id from 0 up to the next higher threshold.
 */
using System;
using Autofac;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;

namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinBuilder
{
    internal class DefaultShinyChallengeSkinBuilder : IShinyChallengeSkinBuilder
    {
        public string SkinId => String.Empty;
        public int MinimalAlbumId => 0;

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<DefaultShinyChallengeSkin>().As<IShinyChallengeSkin>().SingleInstance();
        }
    }
}
