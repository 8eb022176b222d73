// Stand-in for the framework's presentation registration helper (BRITEVEX.Viper.Extensions): InScopeOf(presenter types)
// makes one instance per presenter of those types (a presenter's scope is tagged with its type, see PresenterBase).
using System;
using System.Linq;
using Autofac.Builder;

namespace BRITEVEX.Viper.Extensions
{
    public static class ViperRegistrationExtensions
    {
        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> InScopeOf<TLimit, TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registration, params Type[] presenterTypes) =>
            registration.InstancePerMatchingLifetimeScope(presenterTypes.Cast<object>().ToArray());

        /// <summary>The form that names the registered type (a view made by a delegate) and its presenters' types.</summary>
        public static IRegistrationBuilder<TLimit, SimpleActivatorData, SingleRegistrationStyle> InScopeOf<TLimit>(
            this IRegistrationBuilder<TLimit, SimpleActivatorData, SingleRegistrationStyle> registration, params Type[] presenterTypes) =>
            registration.InstancePerMatchingLifetimeScope(presenterTypes.Cast<object>().ToArray());
    

        /// <summary>The form that names the presenter type alone: one instance per presenter of that type.</summary>
        public static IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> InScopeOf<TPresenter>(
            this IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> registration) =>
            registration.InstancePerMatchingLifetimeScope(typeof(TPresenter));
    }
}
