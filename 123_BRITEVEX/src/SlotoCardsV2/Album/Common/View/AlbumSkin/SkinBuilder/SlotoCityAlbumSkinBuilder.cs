/*
 * Reports a skin id and registers SlotoCityAlbumSkin with Autofac as one shared IAlbumSkin
 * instance per container.
 */
using System;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class SlotoCityAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public virtual string SkinId => "16";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<SlotoCityAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }

    public class SlotoCityShinyAlbumSkinBuilder : SlotoCityAlbumSkinBuilder
    {
        /// <summary>
        /// Only SkinId is overridden, so this id inherits Register and maps to the same
        /// SlotoCityAlbumSkin.
        /// </summary>
        public override string SkinId => "17";
    }
}
