// Stand-in for the framework's presentation registration helper (BRITEVEX.Viper.Extensions): InScopeOf(presenter type)
// makes one instance per presenter of that type (a presenter's scope is tagged with its type, see PresenterBase).
using System;
using Autofac.Builder;

namespace BRITEVEX.Viper.Extensions
{
    public static class ViperRegistrationExtensions
    {
        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> InScopeOf<TLimit, TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registration, Type presenterType) =>
            registration.InstancePerMatchingLifetimeScope(presenterType);
    }
}
