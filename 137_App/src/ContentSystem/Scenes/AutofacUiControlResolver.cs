using System.Linq;
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using Monosyne.Components;
using Monosyne.Content;

namespace ContentSystem.Scenes
{
    /// <summary>
    /// Builds a control with its constructor dependencies from the scope (the given one, else its own), handing it the
    /// scene object and the scene's content manager; a control type the scope does not register (or registers as made
    /// by a factory) is built in that scope from its type. The control itself is initialized when it is
    /// put on an initialized node (shown), as its views expect (a game screen tells it is initialized once shown).
    /// </summary>
    public class AutofacUiControlResolver : IUiControlResolver
    {
        private readonly ILifetimeScope _scope;

        public AutofacUiControlResolver(ILifetimeScope Scope)
        {
            _scope = Scope;
        }

        public T Resolve<T>(GameComponent sceneObject, IHierarchicContentManager contentManager, ILifetimeScope scope = null)
        {
            scope = scope ?? _scope;
            var parameters = new Parameter[]
            {
                new ResolvedParameter((p, c) => p.ParameterType.IsInstanceOfType(sceneObject), (p, c) => sceneObject),
                new ResolvedParameter((p, c) => p.ParameterType == typeof(IHierarchicContentManager), (p, c) => contentManager)
            };

            T control;
            // A control registered as made by a factory (one that asks the UI factory for the control itself, as
            // "Register(c => c.CreateView<T>())") is built as an unregistered one, from its type.
            if (scope.ComponentRegistry.TryGetRegistration(new TypedService(typeof(T)), out var registration)
                && !(registration.Activator is Autofac.Core.Activators.Delegate.DelegateActivator))
            {
                control = scope.Resolve<T>(parameters);
            }
            else
            {
                // Built in the given scope from a registration of its own type that no registry holds: a child scope per
                // control (whose views it makes were then built in a child scope of that one, and so on) added a layer of
                // adapters to every registration each time, and a popup of nested views passed Autofac's resolve depth.
                control = (T)scope.ResolveComponent(RegistrationBuilder.ForType<T>().ExternallyOwned().CreateRegistration(), parameters);
            }

            return control;
        }
    }
}
