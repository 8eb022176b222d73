using System.Linq;
using Autofac;
using Autofac.Core;
using Monosyne.Components;
using Monosyne.Content;
using SF.Common.UI;

namespace ContentSystem.Scenes
{
    /// <summary>
    /// Builds a control with its constructor dependencies from the scope (the given one, else its own), handing it the
    /// scene object and the scene's content manager; a control type the scope does not register (or registers as made
    /// by a factory) is built in a child scope that the control then owns. A framework control over an initialized scene is initialized.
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
                var controlScope = scope.BeginLifetimeScope(b => b.RegisterType<T>().ExternallyOwned());
                control = controlScope.Resolve<T>(parameters);
                if (control is IDisposableOwner owner)
                    owner.AddOwnership(controlScope);
            }

            if (control is UIControlV3 uiControl && sceneObject.IsInitialized)
                uiControl.Initialize();
            return control;
        }
    }
}
