/*
 * Resolves slot components from an Autofac lifetime scope, either by generic type or by a runtime
 * Type. Every method that gets a non-null scope stores it, so later calls made without a scope use
 * the last one passed.
 */
using Autofac;
using System;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots
{
    public class ComponentFactory
    {
        private ILifetimeScope _lifetimeScope;

        public ComponentFactory(ILifetimeScope lifetimeScope)
        {
            _lifetimeScope = lifetimeScope;
        }

        public bool IsRegistered<T>(ILifetimeScope scope = null) where T : SlotComponentBase
        {
            _lifetimeScope = scope ?? _lifetimeScope;
            return _lifetimeScope.IsRegistered<T>();
        }

        public T Create<T>(ILifetimeScope scope) where T : SlotComponentBase
        {
            _lifetimeScope = scope ?? _lifetimeScope;
            return _lifetimeScope.Resolve<T>();
        }

        public SlotComponentBase Create(Type componentType, ILifetimeScope scope = null)
        {
            _lifetimeScope = scope ?? _lifetimeScope;
            // The as cast yields null when the resolved object is not a SlotComponentBase.
            return _lifetimeScope.Resolve(componentType) as SlotComponentBase;
        }
    }
}
