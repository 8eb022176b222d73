/*
 * Registers the milestones skin as one shared IShinyChallengeSkin. The provider picks it for album
 * id 24 and above, unless a builder with a higher threshold matches.
 */
using System;
using Autofac;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;

namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.SkinBuilder
{
    internal class MilestonesShinyChallengeSkinBuilder : IShinyChallengeSkinBuilder
    {
        public string SkinId => String.Empty;
        public int MinimalAlbumId => 24;

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<MilestonesShinyChallengeSkin>().As<IShinyChallengeSkin>().SingleInstance();
        }
    }
}
