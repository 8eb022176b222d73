// Stand-in for the framework's presentation skin (BRITEVEX.Viper.Extensions.Skins.ISkinBuilder): registers a skin's
// views for the presenters of the given scope.
using System;
using Autofac;

namespace BRITEVEX.Viper.Extensions.Skins
{
    public interface ISkinBuilder
    {
        string SkinId { get; }

        void Register(ContainerBuilder builder, Type scope);
    }
}
