/*
 * Reports a skin id and registers ShinyAlbumSkin with Autofac as one shared IAlbumSkin instance
 * per container.
 */
using Autofac;
using SF.Registration.Autofac.Extensions;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class ShinyAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public virtual string SkinId => "13";

        public void Register(ContainerBuilder builder, Type scope)
        {
            // If several builders register into one ContainerBuilder, Autofac resolves IAlbumSkin
            // to the last registration made.
            builder.RegisterType<ShinyAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }

    public class ShinyShinyAlbumSkinBuilder : ShinyAlbumSkinBuilder
    {
        /// <summary>
        /// Only SkinId is overridden, so this id maps to the same ShinyAlbumSkin.
        /// </summary>
        public override string SkinId => "14";
    }
}
