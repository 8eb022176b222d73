/*
 * Reports a fixed skin id and registers WorldwideAlbumSkin, an internal class, with Autofac as one
 * shared IAlbumSkin instance per container. SkinId is not virtual here.
 */
using Autofac;
using SF.Registration.Autofac.Extensions;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder
{
    public class WorldWideAlbumSkinBuilder : IAlbumSkinBuilder
    {
        public string SkinId => "12";

        public void Register(ContainerBuilder builder, System.Type scope)
        {
            builder.RegisterType<WorldwideAlbumSkin>().As<IAlbumSkin>().SingleInstance();
        }
    }
}
