/*
 * Reports a skin id and registers ShinylandAlbumSkin with Autofac as one shared IAlbumSkin
 * instance per container.
 */
using System;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class ShinylandAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public virtual string SkinId => "30";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<ShinylandAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }

    public class ShinylandShinyAlbumSkinBuilder : ShinylandAlbumSkinBuilder
    {
        /// <summary>
        /// Only SkinId is overridden, so this id inherits Register and maps to the same
        /// ShinylandAlbumSkin.
        /// </summary>
        public override string SkinId => "29";
    }
}
