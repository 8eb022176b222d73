/*
 * Reports a fixed skin id and registers TimeTravelingAlbumSkin with Autofac as one shared
 * IAlbumSkin instance per container. SkinId is not virtual here.
 */
using System;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class TimeTravelingAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public string SkinId => "18";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<TimeTravelingAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }
}
