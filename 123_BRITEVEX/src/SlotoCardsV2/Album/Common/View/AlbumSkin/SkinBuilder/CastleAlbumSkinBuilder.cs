/*
 * Reports a skin id and registers CastleAlbumSkin with Autofac as one shared IAlbumSkin instance
 * per container.
 */
using System;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class CastleAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public virtual string SkinId => "28";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<CastleAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }

    public class CastleShinyAlbumSkinBuilder : CastleAlbumSkinBuilder
    {
        /// <summary>
        /// Only SkinId is overridden, so this id inherits Register and maps to the same
        /// CastleAlbumSkin.
        /// </summary>
        public override string SkinId => "27";
    }
}
