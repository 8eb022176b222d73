/*
 * Reports a skin id and registers PrimeTimeAlbumSkin with Autofac as one shared IAlbumSkin
 * instance per container.
 */
using System;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class PrimeTimeAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public virtual string SkinId => "20";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<PrimeTimeAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }

    public class PrimeTimeShinyAlbumSkinBuilder : PrimeTimeAlbumSkinBuilder
    {
        /// <summary>
        /// Only SkinId is overridden, so this id inherits Register and maps to the same
        /// PrimeTimeAlbumSkin.
        /// </summary>
        public override string SkinId => "19";
    }
}
