/*
 * Reports a skin id and registers AtlantisAlbumSkin with Autofac as one shared IAlbumSkin instance
 * per container.
 */
using System;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class AtlantisAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public virtual string SkinId => "25";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<AtlantisAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }

    public class AtlantisShinyAlbumSkinBuilder : AtlantisAlbumSkinBuilder
    {
        /// <summary>
        /// Only SkinId is overridden, so this id inherits Register and maps to the same
        /// AtlantisAlbumSkin.
        /// </summary>
        public override string SkinId => "24";
    }
}
