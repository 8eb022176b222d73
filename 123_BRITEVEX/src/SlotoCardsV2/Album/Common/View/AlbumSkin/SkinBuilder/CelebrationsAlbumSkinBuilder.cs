/*
 * Reports a skin id and registers CelebrationsAlbumSkin with Autofac as one shared IAlbumSkin
 * instance per container.
 */
using System;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class CelebrationsAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public virtual string SkinId => "22";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<CelebrationsAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }

    public class CelebrationsShinyAlbumSkinBuilder : CelebrationsAlbumSkinBuilder
    {
        /// <summary>
        /// Only SkinId is overridden, so this id inherits Register and maps to the same
        /// CelebrationsAlbumSkin type.
        /// </summary>
        public override string SkinId => "21";
    }
}
