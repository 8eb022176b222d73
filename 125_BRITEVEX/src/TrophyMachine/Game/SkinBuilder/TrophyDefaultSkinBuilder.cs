/*
 * Maps skin id "1" to the default trophy skin, which is registered with Autofac as a single shared
 * ITrophySkin instance.
 */
using System;
using Autofac;
using BRITEVEX.Viper.Extensions.Skins;
using BRITEVEX.TrophyMachine.Game.Skins;

namespace BRITEVEX.TrophyMachine.Game.SkinBuilder
{
    public class TrophyDefaultSkinBuilder : ISkinBuilder
    {
        public string SkinId => "1";

        public void Register(ContainerBuilder builder, Type scope)
        {
            builder.RegisterType<TrophyDefaultSkin>().As<ITrophySkin>().SingleInstance();
        }
    }
}
